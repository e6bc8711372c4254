/*
 * Failure callback signature named for exceeding a count; it receives the retry delegate.
 */
namespace QuasaRo
{
    public delegate void DownloadFailByMoreThanCountHandler(DownloadTryAgainHandler tryAgainHandler);
}
