// Stand-in for UnityEngine.UI.Selectable.
namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }
}
