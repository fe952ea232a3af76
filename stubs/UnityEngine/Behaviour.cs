// Stand-in for UnityEngine.Behaviour: a component that can be switched off.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                on = value;
                Sync();
            }
        }

        internal override bool isEnabled => on;
    }
}
