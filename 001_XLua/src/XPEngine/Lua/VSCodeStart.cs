/*
 * Holds Lua startup and error-log helpers: Startup is an empty hook that XluaEnv.InitEnv calls
 * with its VM, and both log methods append a fixed trailer line. A private routine checks a fixed
 * header, builds an XOR key from fixed bytes plus four bytes stored after that header, and decodes
 * the rest; input it does not recognise comes back unchanged.
 */
using UnityEngine;
using System.Text;
using XLua;

namespace XPEngine.Lua
{
    /// <summary>
    /// VSCode启动
    /// </summary>
    public static class VSCodeStart
    {
        /// <summary>
        /// 启动方法
        /// </summary>
        /// <param name="luaEnv">Lua虚拟机</param>
        public static void Startup(XLua.LuaEnv luaEnv)
        {
        }

        /// <summary>
        /// 错误格式打印
        /// </summary>
        /// <param name="format"></param>
        /// <param name="param"></param>
        public static void LogErrorFormat(string format, params object[] param)
        {
            string content1 = string.Format(format, param);
            // The message is formatted first and then passed as the single argument, so braces
            // inside it are not read as format items.
            Debug.LogErrorFormat("{0}\r\n【Sample Studio Team】", content1);
        }

        /// <summary>
        /// 错误打印
        /// </summary>
        /// <param name="content"></param>
        public static void LogError(string content)
        {
            Debug.LogError(string.Format("{0}\r\n【Sample Studio Team】", content));
        }

        /// <summary>
        /// 解密（去掉头文件及tmp后的内容）
        /// </summary>
        private static byte[] DecryptToBytes(byte[] data)
        {
            //是null直接返回
            if (data == null)
            {
                // A null input is returned as it is.
                return data;
            }

            //编码来
            byte[] magic = Encoding.UTF8.GetBytes("landatix".ToCharArray());
            byte[] secretKey = Encoding.UTF8.GetBytes("SECRET_KEY".ToCharArray());
            //偏移量，头文件中的
            int offset = 4;
            // The key is the secret bytes followed by four slots, which are filled later from the
            // data.
            byte[] decodeKey = new byte[offset + secretKey.Length];
            //解密用的key
            for (int i = 0; i < secretKey.Length; i++)
            {
                decodeKey[i] = secretKey[i];
            }

            var headCount = magic.Length;

            //除去头文件及tmp的内容 头文件+tmp
            var contentStart = headCount + offset;
            //这个是解密用的key
            var decodeKeyLength = decodeKey.Length;

            // 数据长度不足的时候直接返回
            if (data.Length < contentStart)
            {
                // Input shorter than the header plus four bytes comes back unchanged, as does
                // input whose header differs in the loop below.
                return data;
            }

            for (int i = 0; i < headCount; i++)
            {
                //校验头
                if (magic[i] != data[i])
                    return data;
            }

            //把tmp另存一份
            for (int i = headCount; i < contentStart; i++)
            {
                // The four bytes after the header go into the last four key slots.
                decodeKey[i - headCount + secretKey.Length] = data[i];
            }

            //真正内容内容
            byte[] content = new byte[data.Length - contentStart];

            //循环取值，然后和解密的对，最后移到我们的内容中，传进来的内容没有头尾了
            for (int i = contentStart; i < data.Length; i++)
            {
                // With a K-byte secret the key has K+4 bytes, so content byte j is XORed with
                // key[j % (K+4)]; for K=6, byte 12 uses key[2].
                content[i - contentStart] = (byte)(data[i] ^ decodeKey[(i - contentStart) % decodeKeyLength]);
            }

            // The result is data.Length minus the header and four bytes.
            return content;
        }
    }
}
