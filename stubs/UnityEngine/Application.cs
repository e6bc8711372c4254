// Stand-in for UnityEngine.Application: settable paths, platform, and Quit as a flag.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer,
        OSXPlayer,
        LinuxPlayer,
        Android,
        IPhonePlayer,
    }

    public static class Application
    {
        private static string persistentDataPathValue, streamingAssetsPathValue;

        /// <summary>"Assets" under the working directory.</summary>
        public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Assets");

        /// <summary>Settable in the stand-in; defaults to "PersistentData" under the working directory.</summary>
        public static string persistentDataPath
        {
            get => persistentDataPathValue ?? Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
            set => persistentDataPathValue = value;
        }

        /// <summary>Settable in the stand-in; defaults to "StreamingAssets" under dataPath.</summary>
        public static string streamingAssetsPath
        {
            get => streamingAssetsPathValue ?? Path.Combine(dataPath, "StreamingAssets");
            set => streamingAssetsPathValue = value;
        }

        public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        /// <summary>Raised once, when Quit is first called.</summary>
        public static event Action quitting;

        /// <summary>Not Unity's: set by Quit, so that the host's frame loop can stop.</summary>
        public static bool quitRequested { get; private set; }

        public static void Quit()
        {
            if (quitRequested) return;
            quitRequested = true;
            quitting?.Invoke();
        }

        internal static void Reset() => quitRequested = false;
    }
}
