namespace XPEngine.SDK
{
    /// <summary> SDK参数键 </summary>
    public static class SDKKey
    {
        /// <summary> SDK回调: the key under which the listener is set </summary>
        public const string SDKCallBack = "SDKCallBack";
    }
}
