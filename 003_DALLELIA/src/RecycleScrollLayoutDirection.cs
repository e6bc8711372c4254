namespace DALLELIA
{
    /// <summary>
    /// Recyclelayout direction.
    /// </summary>
    public enum RecycleScrollLayoutDirection
    {
        /// <summary>
        /// Vertical is the first member, so it is the default value.
        /// </summary>
        Vertical,
        Horizontal
    }
}
