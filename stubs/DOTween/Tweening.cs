// Replaces DOTween (DG.Tweening) with the few members the scripts call: DOFade, DOMove,
// DOTween.To and SetEase. A tween starts from the value at its start, moves with game time every
// frame along its ease, and ends exactly on the end value at its duration.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, InOutQuad, InOutSine }

    public class Tweener
    {
        private readonly float duration;
        private readonly Action<float> apply;
        private readonly double startTime = PlayerLoop.time;
        private float elapsed;
        private Ease ease = Ease.OutQuad;

        internal Tweener(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
            TweenRunner.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>Moves the tween on from the frame after its start; true once it has reached its
        /// end.</summary>
        internal bool Step(float deltaTime)
        {
            if (PlayerLoop.time <= startTime) return false;
            elapsed += deltaTime;
            if (elapsed >= duration - 1e-4f)
            {
                apply(1);
                return true;
            }
            var t = elapsed / duration;
            switch (ease)
            {
                case Ease.InOutQuad: t = t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2; break;
                case Ease.InOutSine: t = (float)(1 - Math.Cos(Math.PI * t)) / 2; break;
                default: t = 1 - (1 - t) * (1 - t); break;
            }
            apply(t);
            return false;
        }

        /// <summary>From a to b; at t 1 this is b exactly.</summary>
        internal static float Lerp(float a, float b, float t) => a * (1 - t) + b * t;
    }

    /// <summary>The hidden object that steps every tween once a frame.</summary>
    internal class TweenRunner : MonoBehaviour
    {
        private static readonly List<Tweener> tweens = new List<Tweener>();
        private static TweenRunner runner;

        internal static void Add(Tweener tween)
        {
            if (runner == null)
            {
                var gameObject = new GameObject("[DOTween]");
                DontDestroyOnLoad(gameObject);
                runner = gameObject.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
        }

        private void Update()
        {
            foreach (var tween in tweens.ToList())
                if (tween.Step(Time.deltaTime)) tweens.Remove(tween);
        }
    }

    public static class DOTween
    {
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            var start = getter();
            return new Tweener(duration, t => setter(Tweener.Lerp(start, endValue, t)));
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.To(() => target.alpha, a => target.alpha = a, endValue, duration);

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            DOTween.To(() => target.color.a, a => target.color.a = a, endValue, duration);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var start = target.position;
            return new Tweener(duration, t => target.position = new Vector3(
                Tweener.Lerp(start.x, endValue.x, t), Tweener.Lerp(start.y, endValue.y, t), Tweener.Lerp(start.z, endValue.z, t)));
        }
    }
}
