/*
 * Parameterless callback signature that is raised when a download finishes.
 */
namespace QuasaRo
{
    public delegate void DownloadCompletedHandler();
}
