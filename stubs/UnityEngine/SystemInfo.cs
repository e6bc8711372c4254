// Stand-in for UnityEngine.SystemInfo: this machine's name serves as the device's id; the device's figures are this machine's where .NET tells them, else settable (no graphics device: the null one).
using System;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;

        /// <summary>Megabytes.</summary>
        public static int systemMemorySize { get; set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);

        /// <summary>Megahertz; .NET does not tell it, so 0 until set.</summary>
        public static int processorFrequency { get; set; }

        public static int processorCount { get; set; } = Environment.ProcessorCount;

        /// <summary>Megabytes.</summary>
        public static int graphicsMemorySize { get; set; }

        public static string graphicsDeviceName { get; set; } = "Null Device";

        public static GraphicsDeviceType graphicsDeviceType { get; set; } = GraphicsDeviceType.Null;

        /// <summary>Nothing is drawn, so every format can be rendered to.</summary>
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) => true;
    }
}
