/*
 * Failure callback signature for a blocked download; it receives the retry delegate to invoke.
 */
namespace QuasaRo
{
    public delegate void DownloadFailByBlockHandler(DownloadTryAgainHandler tryAgainHandler);
}
