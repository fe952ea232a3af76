// Stand-in for DOTween's static entry: sequences and tweens of any int or long value.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static DOTweenDriver driver;

        internal static void Add(Tween t)
        {
            if (driver == null)
            {
                driver = new GameObject("[DOTween]").AddComponent<DOTweenDriver>();
            }
            driver.tweens.Add(t);
        }

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                int start = getter();
                return (p => setter((int)Math.Round(start + (endValue - start) * (double)p)), Math.Abs(endValue - start));
            });
        }

        public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                long start = getter();
                return (p => setter((long)Math.Round(start + (endValue - start) * (double)p)), Math.Abs(endValue - start));
            });
        }
    }
}
