/*
 * Download states: None is the default value, then Pause and Resume.
 */
namespace QuasaRo
{
    public enum eDownloadState
    {
        None,
        Pause,
        Resume,
    }
}
