// Stand-in for UnityEngine.AudioClip: a bundle's WAV entry, of which only the length is kept (from its header).
using System;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds: the data chunk's size over the format chunk's bytes per second.</summary>
        public float length { get; }

        internal AudioClip(byte[] wav)
        {
            int bytesPerSecond = 0;
            for (int chunk = 12; chunk + 8 <= wav.Length; chunk += 8 + BitConverter.ToInt32(wav, chunk + 4))
            {
                string id = Encoding.ASCII.GetString(wav, chunk, 4);
                if (id == "fmt ") bytesPerSecond = BitConverter.ToInt32(wav, chunk + 16);
                if (id == "data") length = (float)BitConverter.ToInt32(wav, chunk + 4) / bytesPerSecond;
            }
        }
    }
}
