using System;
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
            public Action onUpdate;
            public Action onLateUpdate;

            // A multicast delegate is immutable, so a callback may remove itself while being called.
            private void Update() => onUpdate?.Invoke();

            private void LateUpdate() => onLateUpdate?.Invoke();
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
            Runner.onUpdate += update;
        }

        /// <summary>
        /// 移除每帧更新
        /// </summary>
        public static void RemoveUpdate(Action update)
        {
            if (runner != null) runner.onUpdate -= update;
        }

        /// <summary>
        /// 添加每帧延迟更新 (after every Update of the frame)
        /// </summary>
        public static void AddLateUpdate(Action lateUpdate)
        {
            Runner.onLateUpdate += lateUpdate;
        }

        /// <summary>
        /// 移除每帧延迟更新
        /// </summary>
        public static void RemoveLateUpdate(Action lateUpdate)
        {
            if (runner != null) runner.onLateUpdate -= lateUpdate;
        }
    }
}
