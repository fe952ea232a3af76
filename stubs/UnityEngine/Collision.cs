// Stand-in for UnityEngine.Collision: what OnCollisionEnter is told of the other side.
namespace UnityEngine
{
    public sealed class Collision
    {
        public readonly Collider collider;

        internal Collision(Collider collider)
        {
            this.collider = collider;
        }

        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}
