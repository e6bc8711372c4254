// Stand-in for DG.Tweening.DOTween: makes tweens and runs them each frame from a hidden MonoBehaviour.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>Holds the running tweens; it lives in the scene, so clearing the scene drops them.</summary>
        private class TweenRunner : MonoBehaviour
        {
            public readonly List<Tween> tweens = new List<Tween>();

            private void Update()
            {
                foreach (var t in tweens.ToArray())
                {
                    if (t.active && !t.nested && t.isPlaying) t.Goto(t.position + Time.deltaTime);
                }
                tweens.RemoveAll(t => !t.active || t.nested);
            }
        }

        private static TweenRunner runner;

        private static List<Tween> Tweens
        {
            get
            {
                if (runner == null)
                {
                    var go = new GameObject("[DOTween]");
                    Object.DontDestroyOnLoad(go);
                    runner = go.AddComponent<TweenRunner>();
                }
                return runner.tweens;
            }
        }

        internal static void Add(Tween t) => Tweens.Add(t);

        /// <summary>Kills the running tweens of the target, completing them first when asked; returns how many.</summary>
        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (var t in Tweens.ToArray())
            {
                if (!t.active || t.nested || !Equals(t.target, target)) continue;
                t.Kill(complete);
                count++;
            }
            return count;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            new TweenerCore<float, float, FloatOptions>(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);

        public static Sequence Sequence() => new Sequence();
    }
}
