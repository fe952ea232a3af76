// Stand-in for UnityEngine.UI.Toggle: isOn, its change event, and its group.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        private bool on;
        private ToggleGroup toggleGroup;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get => toggleGroup;
            set
            {
                toggleGroup?.toggles.Remove(this);
                toggleGroup = value;
                toggleGroup?.toggles.Add(this);
            }
        }

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value)
                {
                    return;
                }
                on = value;
                if (value && toggleGroup is not null)
                {
                    foreach (Toggle other in toggleGroup.toggles.ToArray())
                    {
                        if (other != this)
                        {
                            other.isOn = false;
                        }
                    }
                }
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Ignores which button was pressed and blocks every click-off in a group; Unity acts
            // on left clicks only and honours allowSwitchOff.
            if (gameObject.activeInHierarchy && interactable && !(on && toggleGroup is not null))
            {
                isOn = !on;
            }
        }
    }
}
