// Stand-in for UnityEngine.Collider: an axis-aligned box in world space.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        internal abstract Vector3 halfSize { get; }
        internal abstract Vector3 localCenter { get; }

        internal Vector3 worldCenter => transform.TransformPoint(localCenter);

        internal Vector3 worldHalf
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 h = halfSize;
                return new Vector3(System.Math.Abs(s.x * h.x), System.Math.Abs(s.y * h.y), System.Math.Abs(s.z * h.z));
            }
        }
    }
}
