// Stand-in for UnityEngine.UI.ToggleGroup: the toggles of which only one is on.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }
}
