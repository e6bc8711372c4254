// Stand-in for DG.Tweening.TweenExtensions: controlling a tween once made.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good; with complete, it first jumps to its end (OnComplete runs).</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active) return;
            if (complete) t.Goto(t.duration);
            t.active = false;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.isPlaying = false;
            return t;
        }

        /// <summary>Rewinds to the start values and plays again (no delays are used, so both arguments are moot).</summary>
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
        {
            if (!t.active) return;
            t.Rewind();
            t.isPlaying = true;
        }
    }
}
