// Stand-in for UnityEngine.UI.Slider: a value kept between its bounds.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        private float min;
        private float max = 1;
        private float current;

        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float minValue
        {
            get => min;
            set
            {
                min = value;
                this.value = current;
            }
        }

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, min, max);
                if (v != current)
                {
                    current = v;
                    onValueChanged.Invoke(v);
                }
            }
        }
    }
}
