// Stand-in for UnityEngine.Time, advanced by Engine.Tick.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        /// <summary>Scaled seconds of the last frame.</summary>
        public static float deltaTime { get; private set; }

        /// <summary>Scaled seconds since the first frame.</summary>
        public static float time { get; private set; }

        public static float unscaledTime { get; private set; }

        /// <summary>Real seconds since the program started.</summary>
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;

        public static int frameCount { get; private set; }

        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float unscaled)
        {
            frameCount++;
            unscaledTime += unscaled;
            deltaTime = unscaled * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            deltaTime = time = unscaledTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
