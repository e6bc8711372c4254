namespace DALLELIA
{
    /// <summary>
    /// Animation trigger callback delegate.
    /// </summary>
    /// <param name="eventName">Default event name.</param>
    /// <param name="param">Event params. </param>
    public delegate void AnimationEventHandler(string eventName, params string[] param);
}
