// Stand-in for UnityEngine.AI.NavMeshAgent: no mesh; nextPosition goes straight to the destination.
namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour
    {
        private Vector3 destination;

        public bool updatePosition = true;
        public bool isStopped;
        public float speed = 3.5f;
        public Vector3 nextPosition;

        /// <summary>
        /// Always returns true and heads straight for the target, whereas Unity plans a path over
        /// the navigation mesh.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        private void OnEnable()
        {
            nextPosition = transform.position;
            destination = nextPosition;
        }

        private void Update()
        {
            if (!isStopped)
            {
                nextPosition = Vector3.MoveTowards(nextPosition, destination, speed * Time.deltaTime);
                if (updatePosition)
                {
                    transform.position = nextPosition;
                }
            }
        }
    }
}
