// Stand-in for DOTween (DG.Tweening): tweens advance with game time on UnityEngine.Engine.onFrame,
// set their value along the way (OutQuad ease, DOTween's default), call OnComplete at the end, stop on Kill.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal Action<float> setter;
        internal TweenCallback onComplete;
        internal object target;
        public bool active { get; internal set; }
    }

    public class Tweener : Tween
    {
        // Made by the stand-ins (FairyGUI's GObject.TweenXxx): set(f) receives the eased 0..1 progress.
        internal static Tweener Create(float duration, Action<float> set)
        {
            var t = new Tweener { duration = duration, setter = set };
            DOTween.Add(t);
            return t;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;
        internal static void Add(Tween t)
        {
            if (!hooked) { hooked = true; UnityEngine.Engine.onFrame += () => Update(UnityEngine.Time.deltaTime); }
            t.active = true;
            running.Add(t);
        }
        static void Update(float dt)
        {
            foreach (var t in running.ToArray())
            {
                if (!t.active) continue;
                t.elapsed += dt;
                float p = t.duration <= 0 ? 1 : Math.Min(1f, t.elapsed / t.duration);
                try
                {
                    t.setter(p * (2 - p));
                    if (p >= 1) Finish(t, true);
                }
                catch (Exception e) { t.active = false; running.Remove(t); UnityEngine.Debug.LogException(e); }
            }
        }
        internal static void Finish(Tween t, bool complete)
        {
            if (!t.active) return;
            t.active = false;
            running.Remove(t);
            if (complete) t.onComplete?.Invoke();
        }
        public static int Kill(object target)
        {
            int n = 0;
            // Matches only the target set by SetTarget; DOTween's Kill also matches a tween's id
            // and takes a complete flag.
            foreach (var t in running.ToArray()) if (t.target == target) { t.Kill(); n++; }
            return n;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            // With complete true, this stub calls OnComplete without first moving the value to its
            // end, unlike DOTween, which completes the tween before killing it.
            DOTween.Finish(t, complete);
        }
    }
}
