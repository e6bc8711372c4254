/*
 * Callback signature that receives a DownloadingStatisticalProgress snapshot of download progress.
 */
namespace QuasaRo
{
    public delegate void DownloadCompletedProgressHandler(
        DownloadingStatisticalProgress statisticalProgress);
}
