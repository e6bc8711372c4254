/*
 * Holds a zip payload and the folder it is extracted to. When hasUnzipInfo is set, the first 12
 * bytes form a little-endian header: an 8-byte totalBytes followed by a 4-byte unzipCount. Only
 * the bytes after the header are kept as the payload.
 */
namespace QuasaRo
{
    /// <summary>
    /// 解压数据
    /// </summary>
    public class UnzipData
    {
        public byte[] bytes;
        public string tarPath = string.Empty;
        //从服务端下载下来会携带下面两个数据
        public long totalBytes;
        public uint unzipCount;
        const int BYTES_BIT = 8;
        const int TOTAL_BYTES_LENGTH = 8;
        const int ZIP_COUNT_LENGTH = 4;

        public UnzipData(byte[] bytes, string tarPath, bool hasUnzipInfo = false)
        {
            this.bytes = bytes;
            this.tarPath = tarPath;
            if (hasUnzipInfo)
            {
                totalBytes = 0;
                for (int i = 0; i < TOTAL_BYTES_LENGTH; i++)
                {
                    // For example, leading bytes 10 27 00 00 00 00 00 00 (hex) give 0x2710, which
                    // is 10000. Each byte is cast to long before shifting, so the shift of 56 for
                    // the eighth byte keeps its bits.
                    totalBytes |= (long)bytes[i] << i * BYTES_BIT;
                }

                unzipCount = 0;
                for (int i = 0; i < ZIP_COUNT_LENGTH; i++)
                {
                    unzipCount |= (uint)bytes[i + TOTAL_BYTES_LENGTH] << i * BYTES_BIT;
                }

                var index = TOTAL_BYTES_LENGTH + ZIP_COUNT_LENGTH;
                // With hasUnzipInfo set, the input must be at least 12 bytes long. Exactly 12
                // leaves an empty payload, which ThreadUnzipMediator.AddData rejects.
                var length = bytes.Length - index;
                this.bytes = new byte[length];
                for (int i = 0; i < length; i++)
                {
                    this.bytes[i] = bytes[i + index];
                }
            }
        }
    }
}
