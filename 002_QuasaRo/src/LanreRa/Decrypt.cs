/*
 * Decodes XOR-encoded byte arrays in place. Data longer than 8 bytes whose first 4 bytes match
 * HeadKey gets a 4-byte key rebuilt from bytes 4 to 7. The payload from byte 8 on is then XORed
 * with that key and shifted to the front, and the last 8 bytes are overwritten with a filler byte.
 * Anything else is returned unchanged.
 */
using System.Text;
using XPEngine;

namespace LanreRa
{
    public static class Decrypt
    {
        public static int LenKey = 8;
        public static int LenHeadKey = 4;
		private static byte[] mHeadKey = null;
        public static byte[] HeadKey
        {
            get {
                if (mHeadKey == null)
                {
                    // The key is the first 4 UTF-8 bytes of AppConst.CompanyName, zero-padded when
                    // the name is shorter; it is computed once and cached.
                    mHeadKey = new byte[LenHeadKey];
                    if (string.IsNullOrEmpty(AppConst.CompanyName))
                    {
                        AppConst.CompanyName = "landatix";
                    }
                    byte[] heads = Encoding.UTF8.GetBytes(AppConst.CompanyName.ToCharArray());
                    for (int i = 0; i < LenHeadKey; i++)
                    {
                        if (heads !=null && i < heads.Length)
                        {
                            mHeadKey[i] = heads[i];
                        }
                        else
                        {
                            mHeadKey[i] = 0;
                        }
                    }
                }
                return mHeadKey; 
            } 
        }
        /// <summary>
        /// A shared static buffer that every call overwrites.
        /// </summary>
        private static byte[] mallocKey = new byte[LenKey - LenHeadKey];
        private static byte invalidByte = 0x0A;
        public static byte[] DecryptToBytes(byte[] data)
        {
            if (data == null)
            {
                return data;
            }
            if (data.Length <= LenKey)
            {
                return data;
            }
            for (int i = 0; i < LenHeadKey; i++)
            {
                if (HeadKey[i] != data[i])
                {
                    return data;
                }
            }
            for (int i = LenHeadKey; i < LenKey; i++)
            {
                mallocKey[i - LenHeadKey] = (byte)(data[i] ^ HeadKey[(i - LenHeadKey) % LenHeadKey]);
            }
            int len = data.Length;
            for (int i = LenKey; i < len; i++)
            {
                // Here (i - LenHeadKey) % 4 equals i % 4, so payload byte 8 uses key byte 0, byte
                // 9 uses key byte 1, and so on.
                data[i - LenKey] = (byte)(data[i] ^ mallocKey[(i - LenHeadKey) % LenHeadKey]);
            }
            // The array keeps its length. For 20 input bytes, the payload fills indices 0 to 11
            // and indices 12 to 19 get the filler.
            for (int i = 0; i < LenKey; i++)
            {
                data[len - i - 1] = invalidByte;
            }
            return data;
        }
    }
}
