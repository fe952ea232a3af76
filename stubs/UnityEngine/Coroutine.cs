// Stand-in for UnityEngine.Coroutine: an iterator resumed each frame, or after a WaitForSeconds.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        private readonly IEnumerator routine;
        internal float resumeAt;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal void Advance()
        {
            done = !routine.MoveNext();
            resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time + Time.deltaTime;
        }
    }
}
