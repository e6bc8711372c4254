/*
 * Callback signature that receives the DownloadData of one finished file.
 */
namespace QuasaRo
{
    public delegate void DownloadCompletedOneFileHandler(DownloadData downloadData);
}
