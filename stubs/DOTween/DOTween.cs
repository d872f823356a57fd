// Stand-in for DOTween: the tween members this project calls, run on the engine stand-in's frame call.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
    }

    public class Tweener
    {
        internal TweenCallback onComplete;

        // Only Ease.Linear is used: every tween runs at constant speed.
        public Tweener SetEase(Ease ease) => this;

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        private static readonly MonoBehaviour runner = new GameObject("[DOTween]").AddComponent<MonoBehaviour>();

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            var tweener = new Tweener();
            runner.StartCoroutine(Run(tweener, target, target.anchoredPosition, endValue, duration));
            return tweener;
        }

        /// <summary>
        /// Moves at constant speed whatever SetEase got; DOTween itself applies the ease, and a
        /// tween with none set eases out rather than running linearly.
        /// </summary>
        private static IEnumerator Run(Tweener tweener, RectTransform target, Vector2 start, Vector2 end, float duration)
        {
            for (float elapsed = 0; elapsed < duration; )
            {
                yield return null;
                elapsed = Math.Min(elapsed + Time.deltaTime, duration);
                float t = elapsed / duration;
                target.anchoredPosition = new Vector2(start.x + (end.x - start.x) * t, start.y + (end.y - start.y) * t);
            }
            target.anchoredPosition = end;
            tweener.onComplete?.Invoke();
        }
    }
}
