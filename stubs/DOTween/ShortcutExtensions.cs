// Stand-in for DG.Tweening.ShortcutExtensions (DOTween): the Transform shortcuts the game uses.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            FloatTweener tween = new FloatTweener(
                () => target != null,
                () => target.localPosition.x,
                x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; },
                endValue, duration, snapping);
            Core.DOTweenComponent.Add(tween);
            return tween;
        }
    }
}
