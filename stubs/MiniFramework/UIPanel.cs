// Stand-in for MiniFramework's UIPanel: a panel that the UIManager opens and closes.
using UnityEngine;

namespace MiniFramework
{
    public abstract class UIPanel : MonoBehaviour
    {
        public abstract void Open();
        public abstract void Close();
        public abstract void Refresh();
    }
}
