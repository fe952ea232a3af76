// Stand-in for UnityEngine.MonoBehaviour: coroutines on top of Behaviour.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// The first step runs even when the object is inactive, unlike Unity, which refuses to
        /// start it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            c.Advance();
            if (!c.done && gameObject.activeInHierarchy && !destroyed)
            {
                (coroutines ??= new List<Coroutine>()).Add(c);
            }
            return c;
        }
    }
}
