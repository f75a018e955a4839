// Replaces DOTween: tweens that move a value from where it is to an end value over game time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only Fast is defined; DOTween's RotateMode also has FastBeyond360, WorldAxisAdd and
    /// LocalAxisAdd.
    /// </summary>
    public enum RotateMode { Fast }

    public class Tweener
    {
        readonly Action<float> apply;
        readonly float duration;
        float elapsed;
        internal TweenCallback completed;

        internal Tweener(Action<float> apply, float duration)
        {
            this.apply = apply;
            this.duration = duration;
            TweenRunner.Add(this);
        }

        public Tweener OnComplete(TweenCallback action)
        {
            completed = action;
            return this;
        }

        // Applies the share of the duration gone by; true once it has landed on the end value.
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            bool done = elapsed >= duration;
            // The share is applied without easing. DOTween's default ease is OutQuad, so its
            // tweens slow near the end, while these move at a steady rate.
            apply(done ? 1f : elapsed / duration);
            return done;
        }
    }

    // A hidden script that advances every tween on each frame, as DOTween's own does.
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (!instance) instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            instance.tweens.Add(tween);
        }

        void Update()
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.Advance(Time.deltaTime))
                {
                    tweens.Remove(tween);
                    tween.completed?.Invoke();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        // Lands exactly on the end value when t is 1.
        static float Mix(float from, float to, float t) => from * (1f - t) + to * t;

        static Vector3 Mix(Vector3 from, Vector3 to, float t) => new Vector3(Mix(from.x, to.x, t), Mix(from.y, to.y, t), Mix(from.z, to.z, t));

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return new Tweener(t => target.position = Mix(from, endValue, t), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tweener(t => target.localScale = Mix(from, endValue, t), duration);
        }

        /// <summary>
        /// Fast: each angle turns the shorter way.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The mode argument is never read.
            Vector3 from = target.eulerAngles;
            Vector3 to = from + new Vector3(Shorter(endValue.x - from.x), Shorter(endValue.y - from.y), Shorter(endValue.z - from.z));
            return new Tweener(t => target.eulerAngles = t < 1f ? Mix(from, to, t) : endValue, duration);
        }

        static float Shorter(float turn)
        {
            turn %= 360f;
            return turn > 180f ? turn - 360f : turn < -180f ? turn + 360f : turn;
        }

        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
        {
            float from = target.fieldOfView;
            return new Tweener(t => target.fieldOfView = Mix(from, endValue, t), duration);
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            Color from = target.color;
            return new Tweener(t => target.color = new Color(Mix(from.r, endValue.r, t), Mix(from.g, endValue.g, t), Mix(from.b, endValue.b, t), Mix(from.a, endValue.a, t)), duration);
        }

        /// <summary>
        /// Changes the alpha alone.
        /// </summary>
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float from = target.color.a;
            return new Tweener(t => target.color = new Color(target.color.r, target.color.g, target.color.b, Mix(from, endValue, t)), duration);
        }
    }
}
