// Stand-in for UnityEngine.UI.Button: a click on an active, interactable button invokes onClick.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (gameObject.activeInHierarchy && interactable)
            {
                onClick.Invoke();
            }
        }
    }
}
