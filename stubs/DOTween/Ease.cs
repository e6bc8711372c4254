// Stand-in for DG.Tweening.Ease: every ease type, with curves written from the easing formulas.
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        InCirc,
        OutCirc,
        InOutCirc,
        InElastic,
        OutElastic,
        InOutElastic,
        InBack,
        OutBack,
        InOutBack,
        InBounce,
        OutBounce,
        InOutBounce,
        Flash,
        InFlash,
        OutFlash,
        InOutFlash,
        INTERNAL_Zero,
        INTERNAL_Custom
    }

    /// <summary>Maps a tween's progress (0 to 1) to the eased share of the way from start to end.</summary>
    internal static class EaseCurve
    {
        private const float Back = 1.70158f;
        private const float BackInOut = Back * 1.525f;

        /// <summary>
        /// DOTween's ease evaluation also takes the tween's overshoot or amplitude and its period;
        /// this stub takes neither, so Back, Elastic and Flash always use fixed values.
        /// </summary>
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                // INTERNAL_Custom is linear here, where DOTween runs the tween's custom ease
                // function or curve.
                case Ease.Linear: case Ease.INTERNAL_Custom: return t;
                case Ease.InSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2);
                case Ease.InOutSine: return (1 - Mathf.Cos(Mathf.PI * t)) / 2;
                case Ease.InQuad: return In(t, 2);
                // DOTween gives Unset its settable default ease, OutQuad unless changed; here it
                // is always OutQuad.
                case Ease.OutQuad: case Ease.Unset: return Out(t, 2);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return In(t, 3);
                case Ease.OutCubic: return Out(t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return In(t, 4);
                case Ease.OutQuart: return Out(t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return In(t, 5);
                case Ease.OutQuint: return Out(t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return t <= 0 ? 0 : Pow(2, 10 * t - 10);
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
                    return t < 0.5f ? Pow(2, 20 * t - 10) / 2 : (2 - Pow(2, 10 - 20 * t)) / 2;
                case Ease.InCirc: return 1 - Mathf.Sqrt(1 - t * t);
                case Ease.OutCirc: return Mathf.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc:
                    return t < 0.5f ? (1 - Mathf.Sqrt(1 - 4 * t * t)) / 2 : (Mathf.Sqrt(1 - Pow(2 - 2 * t, 2)) + 1) / 2;
                case Ease.InElastic: return 1 - Elastic(1 - t);
                case Ease.OutElastic: return Elastic(t);
                case Ease.InOutElastic: return t < 0.5f ? (1 - Elastic(1 - 2 * t)) / 2 : (1 + Elastic(2 * t - 1)) / 2;
                case Ease.InBack: return t * t * ((Back + 1) * t - Back);
                case Ease.OutBack: return 1 - Evaluate(Ease.InBack, 1 - t);
                case Ease.InOutBack:
                    return t < 0.5f
                        ? 4 * t * t * ((BackInOut + 1) * 2 * t - BackInOut) / 2
                        : (Pow(2 * t - 2, 2) * ((BackInOut + 1) * (2 * t - 2) + BackInOut) + 2) / 2;
                case Ease.InBounce: return 1 - Bounce(1 - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
                case Ease.Flash: return t * Blink(t);
                case Ease.InFlash: return In(t, 2) * Blink(t);
                case Ease.OutFlash: return Out(t, 2) * Blink(t);
                case Ease.InOutFlash: return InOut(t, 2) * Blink(t);
                default: return 1;
            }
        }

        private static float Pow(float x, float p) => (float)System.Math.Pow(x, p);

        private static float In(float t, int p) => Pow(t, p);

        private static float Out(float t, int p) => 1 - Pow(1 - t, p);

        private static float InOut(float t, int p) => t < 0.5f ? Pow(2, p - 1) * Pow(t, p) : 1 - Pow(2 - 2 * t, p) / 2;

        /// <summary>A spring that overshoots the end and settles on it (period 0.3).</summary>
        private static float Elastic(float t)
        {
            if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
            return Pow(2, -10 * t) * Mathf.Sin((t - 0.075f) * 2 * Mathf.PI / 0.3f) + 1;
        }

        /// <summary>Falls onto the end and rebounds three times, each lower.</summary>
        private static float Bounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
            if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
            return n * (t -= 2.625f / d) * t + 0.984375f;
        }

        /// <summary>The flash eases blink back to the start four times on the way; 1 at both ends.</summary>
        private static float Blink(float t) => 0.5f + 0.5f * Mathf.Cos(8 * Mathf.PI * t);
    }
}
