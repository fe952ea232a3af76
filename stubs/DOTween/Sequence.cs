// Stand-in for DOTween's Sequence: appended tweens played one after another.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> tweens = new List<Tween>();
        private int current;

        internal Sequence()
        {
            DOTween.Add(this);
        }

        public Sequence Append(Tween t)
        {
            t.inSequence = true;
            tweens.Add(t);
            return this;
        }

        internal override float Begin()
        {
            duration = float.PositiveInfinity;
            return 0;
        }

        /// <summary>
        /// Progress is ignored here, so an ease set on the Sequence does nothing; DOTween eases a
        /// sequence's whole timeline.
        /// </summary>
        internal override void Apply(float progress)
        {
            while (current < tweens.Count && tweens[current].done)
            {
                current++;
            }
            if (current < tweens.Count)
            {
                tweens[current].Tick(UnityEngine.Time.deltaTime);
            }
            if (current >= tweens.Count || (current == tweens.Count - 1 && tweens[current].done))
            {
                killed = true;
                onComplete?.Invoke();
            }
        }
    }
}
