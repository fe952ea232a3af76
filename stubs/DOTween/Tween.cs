// Stand-in for DOTween's Tween: delay, loops, ease, direction and completion of one animation.
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true;
        internal bool speedBased;
        internal TweenCallback onComplete;
        internal TweenCallback onRewind;
        internal bool killed;
        internal bool inSequence;
        private bool playing = true;
        private bool backwards;
        private bool delayDone;
        private bool begun;
        private float waited;
        private float position;

        internal bool done => killed || !playing;

        internal abstract float Begin();
        internal abstract void Apply(float progress);

        public Tween Play()
        {
            playing = true;
            return this;
        }

        public Tween Pause()
        {
            playing = false;
            return this;
        }

        public void PlayForward()
        {
            backwards = false;
            playing = true;
        }

        public void PlayBackwards()
        {
            backwards = true;
            playing = true;
        }

        public void Kill()
        {
            killed = true;
        }

        public void Restart(bool includeDelay = true)
        {
            if (killed)
            {
                return;
            }
            position = 0;
            backwards = false;
            playing = true;
            delayDone = !includeDelay;
            waited = 0;
            if (begun)
            {
                Apply(Eased(0));
            }
        }

        internal void Tick(float dt)
        {
            if (killed || !playing)
            {
                return;
            }
            if (target is not null && target == null)
            {
                killed = true;
                return;
            }
            if (!delayDone)
            {
                waited += dt;
                if (waited < delay - 1e-4f)
                {
                    return;
                }
                dt = waited - delay;
                delayDone = true;
            }
            if (!begun)
            {
                if (backwards)
                {
                    playing = false;
                    return;
                }
                begun = true;
                float distance = Begin();
                duration = speedBased ? (duration > 0 ? distance / duration : 0) : duration;
            }
            float total = loops < 0 ? float.PositiveInfinity : duration * loops;
            position += backwards ? -dt : dt;
            if (backwards && position <= 0)
            {
                position = 0;
                playing = false;
                Apply(Eased(0));
                onRewind?.Invoke();
            }
            else if (!backwards && position >= total - 1e-4f)
            {
                position = total;
                playing = false;
                Apply(Eased(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1));
                if (autoKill)
                {
                    killed = true;
                }
                onComplete?.Invoke();
            }
            else
            {
                int loop = duration > 0 ? (int)Math.Floor(position / duration) : 0;
                float p = duration > 0 ? position / duration - loop : 1;
                Apply(Eased(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - p : p));
            }
        }

        private float Eased(float p)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return p;
                case Ease.InCubic:
                    return p * p * p;
                default:
                    return 1 - (1 - p) * (1 - p);
            }
        }
    }
}
