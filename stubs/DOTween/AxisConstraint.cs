// Stand-in for DG.Tweening.AxisConstraint, with the values the Lua wrappers name.
namespace DG.Tweening
{
    public enum AxisConstraint
    {
        None,
        X,
        Y,
        Z,
        W
    }
}
