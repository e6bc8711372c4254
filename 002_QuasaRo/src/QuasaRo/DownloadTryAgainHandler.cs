/*
 * Parameterless delegate that the failure handlers receive as their retry action.
 */
namespace QuasaRo
{
    public delegate void  DownloadTryAgainHandler();
}
