using System;
using System.Collections.Generic;
using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// 帧更新: calls the registered callbacks every frame on the main thread, from a hidden
    /// MonoBehaviour that is created on first use.
    /// </summary>
    public static class Updater
    {
        /// <summary>
        /// Holds the callbacks. It lives in the scene, so clearing the scene drops them too.
        /// </summary>
        private class UpdateRunner : MonoBehaviour
        {
            public readonly List<Action> onUpdate = new List<Action>();
            public readonly List<Action> onLateUpdate = new List<Action>();

            private void Update() => Run(onUpdate);

            private void LateUpdate() => Run(onLateUpdate);

            /// <summary>
            /// Calls the callbacks registered when the frame's call began. A callback removed
            /// meanwhile leaves a null in its slot, so it is not called later in the frame.
            /// </summary>
            private static void Run(List<Action> callbacks)
            {
                for (int i = 0, count = callbacks.Count; i < count; i++)
                {
                    callbacks[i]?.Invoke();
                }
                callbacks.RemoveAll(callback => callback == null);
            }

            public static void Remove(List<Action> callbacks, Action callback)
            {
                int index = callbacks.LastIndexOf(callback);
                if (index >= 0) callbacks[index] = null;
            }
        }

        private static UpdateRunner runner;

        private static UpdateRunner Runner
        {
            get
            {
                if (runner == null)
                {
                    var go = new GameObject("Updater");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    runner = go.AddComponent<UpdateRunner>();
                }
                return runner;
            }
        }

        /// <summary>
        /// 添加每帧更新
        /// </summary>
        public static void AddUpdate(Action update)
        {
            Runner.onUpdate.Add(update);
        }

        /// <summary>
        /// 移除每帧更新
        /// </summary>
        public static void RemoveUpdate(Action update)
        {
            if (runner != null) UpdateRunner.Remove(runner.onUpdate, update);
        }

        /// <summary>
        /// 添加每帧延迟更新 (after every Update of the frame)
        /// </summary>
        public static void AddLateUpdate(Action lateUpdate)
        {
            Runner.onLateUpdate.Add(lateUpdate);
        }

        /// <summary>
        /// 移除每帧延迟更新
        /// </summary>
        public static void RemoveLateUpdate(Action lateUpdate)
        {
            if (runner != null) UpdateRunner.Remove(runner.onLateUpdate, lateUpdate);
        }
    }
}
