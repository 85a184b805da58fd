// Stand-in for DG.Tweening.Tween and Tweener (DOTween): a tween moves its value from the start to the end value over its duration in game time.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        // Advances by dt seconds; true once the tween has finished.
        internal abstract bool Advance(float dt);
    }

    public abstract class Tweener : Tween
    {
    }

    // A float value moved with DOTween's default ease (OutQuad).
    internal class FloatTweener : Tweener
    {
        readonly Func<bool> targetAlive;
        readonly Func<float> getter;
        readonly Action<float> setter;
        readonly float endValue;
        readonly float duration;
        readonly bool snapping;
        float startValue;
        float elapsed;
        bool started;

        internal FloatTweener(Func<bool> targetAlive, Func<float> getter, Action<float> setter, float endValue, float duration, bool snapping)
        {
            this.targetAlive = targetAlive;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.snapping = snapping;
        }

        internal override bool Advance(float dt)
        {
            if (!targetAlive())
                return true;
            if (!started)
            {
                startValue = getter();
                started = true;
            }
            elapsed += dt;
            float t = duration <= 0f ? 1f : Math.Min(elapsed / duration, 1f);
            float eased = -t * (t - 2f);
            float value = t >= 1f ? endValue : startValue + (endValue - startValue) * eased;
            setter(snapping ? (float)Math.Round(value) : value);
            return t >= 1f;
        }
    }
}
