// Stand-in for DG.Tweening.Core.TweenerCore and the plug-in option types it names.
using System;

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { }

    public struct VectorOptions { }
}

namespace DG.Tweening.Core
{
    /// <summary>Moves a value from where it stands when the tween starts to the end value, along the ease.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        private readonly DOGetter<T1> getter;
        private readonly DOSetter<T1> setter;
        private readonly T2 endValue;
        private readonly Func<T1, T2, float, T1> lerp;
        private T1 startValue;

        internal TweenerCore(object target, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2, float, T1> lerp)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            DOTween.Add(this);
        }

        internal override void Startup() => startValue = getter();

        internal override void Apply() => setter(lerp(startValue, endValue, Progress));
    }
}
