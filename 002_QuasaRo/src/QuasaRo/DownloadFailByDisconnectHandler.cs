/*
 * Failure callback signature for a disconnect; it receives the retry delegate to invoke.
 */
namespace QuasaRo
{
    public delegate void DownloadFailByDisconnectHandler(DownloadTryAgainHandler tryAgainHandler);
}
