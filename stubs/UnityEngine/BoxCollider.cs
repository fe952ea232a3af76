// Stand-in for UnityEngine.BoxCollider.
namespace UnityEngine
{
    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 halfSize => size / 2;
        internal override Vector3 localCenter => center;
    }
}
