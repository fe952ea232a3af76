// Stand-in for UnityEngine.Rigidbody: no forces; MovePosition moves at once.
namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public void MovePosition(Vector3 position) => transform.position = position;
    }
}
