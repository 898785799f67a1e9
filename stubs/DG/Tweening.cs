// Stand-in for the DOTween library (DOScale, DOMove, DORotate, SetEase) and for the MoveTo/RotateTo/ScaleTo
// GameObject helpers with their EaseType: a small tween runner advanced by the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// This stub's Ease has only four values. DOTween's Ease has many more, such as sine, expo and
    /// elastic, and code built against this stub cannot name them.
    /// </summary>
    public enum Ease { Linear, OutQuad, InBack, InOutCubic }
    public enum RotateMode { Fast }
    public enum EaseType { linear, easeInOutCubic }

    public class Tween
    {
        internal Transform target;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Action begin;
        internal Action<float> apply;
        internal bool begun;
    }

    public class Tweener : Tween { }

    public static class TweenManager
    {
        private static readonly List<Tween> running = new List<Tween>();

        internal static Tweener Start(Transform target, float duration, float delay, Ease ease, Action begin, Action<float> apply)
        {
            var t = new Tweener { target = target, duration = duration, delay = delay, ease = ease, begin = begin, apply = apply };
            running.Add(t);
            if (delay <= 0) Step(t, 0);
            return t;
        }

        internal static void Clear() => running.Clear();

        internal static void Update(float deltaTime)
        {
            foreach (var t in running.ToArray()) Step(t, deltaTime);
        }

        private static bool Step(Tween t, float deltaTime)
        {
            if (t.target == null) { running.Remove(t); return true; }
            if (t.delay > 0) { t.delay -= deltaTime; if (t.delay > 0) return false; deltaTime = -t.delay; }
            if (!t.begun) { t.begun = true; t.begin(); }
            t.elapsed += deltaTime;
            float p = t.duration <= 0 ? 1 : Mathf.Clamp01(t.elapsed / t.duration);
            t.apply(Evaluate(t.ease, p));
            if (p >= 1) running.Remove(t);
            return p >= 1;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InBack: const float s = 1.70158f; return t * t * ((s + 1) * t - s);
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
                default: return -t * (t - 2);
            }
        }

        internal static Tweener Move(Transform tr, Vector3 end, float duration, float delay, Ease ease, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return Start(tr, duration, delay, ease, () => from = tr.position, p =>
            {
                var v = from + (end - from) * p;
                tr.position = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
            });
        }

        internal static Tweener Rotate(Transform tr, Vector3 end, float duration, float delay, Ease ease)
        {
            Quaternion from = Quaternion.identity, to = Quaternion.Euler(end);
            return Start(tr, duration, delay, ease, () => from = tr.rotation, p => tr.rotation = Quaternion.Slerp(from, to, p));
        }

        internal static Tweener Scale(Transform tr, Vector3 end, float duration, float delay, Ease ease)
        {
            Vector3 from = Vector3.one;
            return Start(tr, duration, delay, ease, () => from = tr.localScale, p => tr.localScale = from + (end - from) * p);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            TweenManager.Move(target, endValue, duration, 0, Ease.OutQuad, snapping);
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            TweenManager.Rotate(target, endValue, duration, 0, Ease.OutQuad);
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            TweenManager.Scale(target, endValue, duration, 0, Ease.OutQuad);
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
    }

    /// <summary>The GameObject helpers: world position, world rotation and local scale, after a delay.</summary>
    public static class GameObjectTweenExtensions
    {
        private static Ease Of(EaseType e) => e == EaseType.linear ? Ease.Linear : Ease.InOutCubic;
        public static void MoveTo(this GameObject target, Vector3 position, float time, float delay, EaseType easeType) =>
            TweenManager.Move(target.transform, position, time, delay, Of(easeType));
        public static void RotateTo(this GameObject target, Vector3 rotation, float time, float delay, EaseType easeType) =>
            TweenManager.Rotate(target.transform, rotation, time, delay, Of(easeType));
        public static void ScaleTo(this GameObject target, Vector3 scale, float time, float delay, EaseType easeType) =>
            TweenManager.Scale(target.transform, scale, time, delay, Of(easeType));
    }
}
