// Stand-in for DOTween's Tweener: a tween of one value, whose start is read when it begins.
using System;

namespace DG.Tweening
{
    public sealed class Tweener : Tween
    {
        private readonly Func<(Action<float> apply, float distance)> begin;
        private Action<float> apply;

        internal Tweener(UnityEngine.Object target, float duration, Func<(Action<float>, float)> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            DOTween.Add(this);
        }

        internal override float Begin()
        {
            (apply, float distance) = begin();
            return distance;
        }

        internal override void Apply(float progress) => apply(progress);
    }
}
