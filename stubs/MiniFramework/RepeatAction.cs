// Stand-in for MiniFramework's RepeatAction: a tick count times, one every interval, then a last action.
using System;
using System.Collections;
using UnityEngine;

namespace MiniFramework
{
    public static class RepeatAction
    {
        public static void Excute(MonoBehaviour executer, float interval, int count, Action onTick, Action onDone)
        {
            executer.StartCoroutine(Run(interval, count, onTick, onDone));
        }

        private static IEnumerator Run(float interval, int count, Action onTick, Action onDone)
        {
            for (int i = 0; i < count; i++)
            {
                yield return new WaitForSeconds(interval);
                onTick();
            }
            onDone();
        }
    }
}
