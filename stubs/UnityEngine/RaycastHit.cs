// Stand-in for UnityEngine.RaycastHit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public float distance;
        public Vector3 point;
        public Collider collider;

        public Transform transform => collider?.transform;
    }
}
