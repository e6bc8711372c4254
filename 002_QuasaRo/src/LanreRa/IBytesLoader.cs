/*
 * Contract for reading a file's bytes, with an optional BuilderDecrypt given at init.
 */
namespace LanreRa
{

    public interface IBytesLoader
    {
        void InitLoader(BuilderDecrypt decryptHandler = null);
        byte[] LoadBytes(string filePath);
    }
}
