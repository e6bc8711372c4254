namespace QuasaRo
{
    /// <summary>
    /// 当前完成百分比，总完成文件数，总完成字节数
    /// </summary>
    public delegate void DownloadProgressHandler(float progress, int compFileCount, long compBytes);
}
