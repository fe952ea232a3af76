// The DOTween stand-in's own driver object: advances every tween once a frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal sealed class DOTweenDriver : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        private void LateUpdate()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.inSequence)
                {
                    t.Tick(Time.deltaTime);
                }
            }
            tweens.RemoveAll(t => t.killed || t.inSequence);
        }
    }
}
