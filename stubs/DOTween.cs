// Stand-in for the DOTween asset package (DG.Tweening): the tweens the scripts start, advanced in
// the engine stand-in's frame loop by a hidden object that survives scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear, OutExpo }

    public delegate void TweenCallback();

    public class Tween
    {
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Action begin;
        readonly Action<float> apply;
        float elapsed;
        bool begun, unscaled;
        /// <summary>
        /// Left unset, the ease stays Linear in this stub, whereas DOTween's default ease is
        /// OutQuad.
        /// </summary>
        Ease ease;
        TweenCallback onComplete;

        internal Tween(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            TweenRunner.Add(this);
        }

        public Tween SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }
        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        // Returns true once the tween is over: finished, or its target destroyed.
        internal bool Step()
        {
            if (!ReferenceEquals(target, null) && target == null) return true;
            if (!begun)
            {
                begun = true;
                begin?.Invoke();
            }
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply?.Invoke(t >= 1 ? 1 : ease == Ease.OutExpo ? 1 - (float)Math.Pow(2, -10 * t) : t);
            if (t < 1) return false;
            onComplete?.Invoke();
            return true;
        }

        // Eases a float from its value at the start to end; the last step sets end exactly.
        internal static Tween To(UnityEngine.Object target, Func<float> get, Action<float> set, float end, float duration)
        {
            float from = 0;
            return new Tween(target, duration, () => from = get(), f => set(f >= 1 ? end : from + (end - from) * f));
        }
    }

    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            instance.tweens.Add(tween);
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.Step()) tweens.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 end, float duration)
        {
            Vector3 from = Vector3.zero;
            return new Tween(target, duration, () => from = target.position,
                f => target.position = f >= 1 ? end : from + (end - from) * f);
        }

        public static Tween DOMoveY(this Transform target, float end, float duration) =>
            Tween.To(target, () => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), end, duration);

        public static Tween DOFade(this CanvasGroup target, float end, float duration) =>
            Tween.To(target, () => target.alpha, a => target.alpha = a, end, duration);

        public static Tween DOFade(this Image target, float end, float duration) =>
            Tween.To(target, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), end, duration);
    }

    public static class DOVirtual
    {
        /// <summary>
        /// This stub's delayed call counts Time.deltaTime unless SetUpdate(true) is called.
        /// DOTween's DelayedCall instead ignores the time scale by default, through its
        /// ignoreTimeScale argument.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback) => new Tween(null, delay, null, null).OnComplete(callback);
    }
}
