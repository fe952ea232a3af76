// Stand-in for UnityEngine.MeshRenderer: its own material and shadow settings; nothing is drawn.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed class MeshRenderer : Component
    {
        private Material own;

        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        public bool receiveShadows = true;

        public Material material
        {
            get => own ??= new Material();
            set => own = value;
        }
    }
}
