namespace Sim
{
    /// <summary>
    /// 移动结束回调 (C# to Lua): called once with the move's end state, a GameDefine.MoveDoneState as int.
    /// </summary>
    public delegate void MoveDoneC2L(int state);
}
