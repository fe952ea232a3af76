// Stand-in for UnityEngine.CapsuleCollider: upright, as a box round the capsule.
namespace UnityEngine
{
    public sealed class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2;

        internal override Vector3 halfSize => new Vector3(radius, System.Math.Max(height / 2, radius), radius);
        internal override Vector3 localCenter => center;
    }
}
