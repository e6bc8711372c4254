// Stand-in for DG.Tweening.Tween, Tweener and the callback and accessor delegates.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// A tween or a sequence. While it plays, each frame moves its position on by the scaled frame
    /// time, up to its duration; it starts playing when made, and is killed on completion unless
    /// auto-kill is turned off.
    /// </summary>
    public abstract class Tween
    {
        internal float duration;
        internal float position;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true;
        internal bool isPlaying = true;
        internal bool active = true;
        internal bool nested;
        internal object target;
        internal TweenCallback onComplete;
        private bool started;
        private bool completed;

        /// <summary>Captures the start values; runs the first time the tween moves.</summary>
        internal virtual void Startup() { }

        /// <summary>Sets the target's values for the current position.</summary>
        internal abstract void Apply();

        /// <summary>The eased share of the way at the current position.</summary>
        internal float Progress => EaseCurve.Evaluate(ease, duration > 0 ? position / duration : 1);

        /// <summary>Moves to a position: applies it, and calls OnComplete once at the end.</summary>
        internal void Goto(float to)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            position = to < 0 ? 0 : to > duration ? duration : to;
            Apply();
            if (position >= duration && !completed)
            {
                completed = true;
                isPlaying = false;
                onComplete?.Invoke();
                if (autoKill && !nested) active = false;
            }
        }

        /// <summary>Back to the start, with the start values applied again.</summary>
        internal virtual void Rewind()
        {
            position = 0;
            completed = false;
            if (started) Apply();
        }
    }

    public abstract class Tweener : Tween { }
}
