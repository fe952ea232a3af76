// Stand-in for DOTween's shortcuts on transforms, materials and graphics that the game calls.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        private static Tweener Float(UnityEngine.Object target, float duration, Func<float> get, Action<float> set, float end)
        {
            return new Tweener(target, duration, () =>
            {
                float start = get();
                return (p => set(start + (end - start) * p), Math.Abs(end - start));
            });
        }

        private static Tweener Vector(UnityEngine.Object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = get();
                return (p => set(start + (end - start) * p), Vector3.Distance(start, end));
            });
        }

        private static Tweener Rotate(Transform t, float duration, Func<Quaternion> get, Action<Quaternion> set, Vector3 end, RotateMode mode)
        {
            return new Tweener(t, duration, () =>
            {
                Quaternion start = get();
                return (p => set(mode == RotateMode.LocalAxisAdd ? start * Quaternion.Euler(end * p) : Quaternion.Lerp(start, Quaternion.Euler(end), p)), end.magnitude);
            });
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration) => t.DOScale(Vector3.one * endValue, duration);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, duration, () => t.localScale, v => t.localScale = v, endValue);
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration)
        {
            return Float(t, duration, () => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), endValue);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return Float(t, duration, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return Float(t, duration, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, snapping ? MathF.Round(y) : y, t.localPosition.z), endValue);
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(t, duration, () => t.rotation, q => t.rotation = q, endValue, mode);
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(t, duration, () => t.localRotation, q => t.localRotation = q, endValue, mode);
        }

        /// <summary>
        /// Randomness is ignored here. The scale swings along one sine, equally on all axes, and
        /// ends exactly at its start, whereas DOTween shakes in random directions.
        /// </summary>
        public static Tweener DOShakeScale(this Transform t, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            return new Tweener(t, duration, () =>
            {
                Vector3 start = t.localScale;
                return (p => t.localScale = p >= 1 ? start : start + Vector3.one * (strength * MathF.Sin(p * vibrato * MathF.PI) * (fadeOut ? 1 - p : 1)), strength);
            }).SetEase(Ease.Linear);
        }

        public static Tweener DOFade(this Material m, float endValue, float duration)
        {
            return Float(m, duration, () => m.color.a, a => m.color = new Color(m.color.r, m.color.g, m.color.b, a), endValue);
        }

        public static Tweener DOFade(this Graphic g, float endValue, float duration)
        {
            return Float(g, duration, () => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), endValue);
        }

        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration)
        {
            return new Tweener(t, duration, () =>
            {
                Vector2 start = t.sizeDelta;
                return (p => t.sizeDelta = new Vector2(start.x + (endValue.x - start.x) * p, start.y + (endValue.y - start.y) * p), (endValue - start).magnitude);
            });
        }
    }
}
