// Stand-in for DG.Tweening.Sequence: joined tweens that run together.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> tweens = new List<Tween>();

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        /// <summary>Runs the tween from the sequence's start, beside the others; the sequence now drives it.</summary>
        public Sequence Join(Tween t)
        {
            t.nested = true;
            tweens.Add(t);
            if (t.duration > duration) duration = t.duration;
            return this;
        }

        internal override void Apply()
        {
            foreach (var t in tweens) t.Goto(position);
        }

        internal override void Rewind()
        {
            foreach (var t in tweens) t.Rewind();
            base.Rewind();
        }
    }
}
