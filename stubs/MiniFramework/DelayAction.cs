// Stand-in for MiniFramework's DelayAction: runs an action after some seconds, as a coroutine of its executer.
using System;
using System.Collections;
using UnityEngine;

namespace MiniFramework
{
    public static class DelayAction
    {
        public static void Excute(MonoBehaviour executer, float seconds, Action action)
        {
            executer.StartCoroutine(Run(seconds, action));
        }

        private static IEnumerator Run(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }
    }
}
