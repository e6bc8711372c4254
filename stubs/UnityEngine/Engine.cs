// Not Unity's: the stand-in engine's own frame loop and scene registry, which the example and the tests drive.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in engine (Unity has no such class): one call runs one frame.
    /// </summary>
    public static class Engine
    {
        /// <summary>Every live GameObject, in creation order.</summary>
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();

        /// <summary>Every live MonoBehaviour, in the order they were added.</summary>
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        private static readonly List<(Object target, float time)> pendingDestroys = new List<(Object, float)>();

        internal static void ScheduleDestroy(Object target, float time) => pendingDestroys.Add((target, time));

        /// <summary>
        /// Runs one frame: advances Time by deltaTime (scaled by Time.timeScale), then Start for scripts
        /// that have not started, Update, coroutines, LateUpdate, and the destroys that are due.
        /// </summary>
        public static void Tick(float deltaTime)
        {
            Time.Advance(deltaTime);
            var frame = behaviours.ToArray();
            foreach (var b in frame)
            {
                if (b.isActiveAndEnabled && !b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            foreach (var b in frame)
            {
                if (b.started && b.isActiveAndEnabled) b.Send("Update");
            }
            foreach (var b in frame)
            {
                if (!b.destroyed && b.gameObject.activeInHierarchy) b.RunCoroutines();
            }
            foreach (var b in frame)
            {
                if (b.started && b.isActiveAndEnabled) b.Send("LateUpdate");
            }
            foreach (var pending in pendingDestroys.ToArray())
            {
                if (pending.time > Time.time) continue;
                pendingDestroys.Remove(pending);
                Object.DestroyImmediate(pending.target);
            }
            Input.EndFrame();
        }

        /// <summary>
        /// Clears the scene for a fresh start (tests call it first): destroys every GameObject at once,
        /// drops pending destroys, and resets Time, Input and the quit flag.
        /// </summary>
        public static void Reset()
        {
            foreach (var go in gameObjects.ToArray())
            {
                if (go.transform.parent == null) Object.DestroyImmediate(go);
            }
            gameObjects.Clear();
            behaviours.Clear();
            pendingDestroys.Clear();
            Time.Reset();
            Input.Reset();
            Application.Reset();
        }
    }
}
