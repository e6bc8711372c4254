using System;
using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// 定时销毁: counts down time × timeMultiplier seconds of scaled time from when it starts or is
    /// Reset. On expiry or Suicide the object goes to the callback set by SetDestroyEffect, or is
    /// destroyed when none is set.
    /// </summary>
    public class DestroyForTime : MonoBehaviour
    {
        private static Action<GameObject, bool> destroyEffect;
        private static bool isForceDestroy;

        public float time;
        public float timeMultiplier = 1f;
        private float elapsed;

        /// <summary>
        /// 设置销毁回调: cb receives the object and isForce instead of the object being destroyed.
        /// </summary>
        public static void SetDestroyEffect(Action<GameObject, bool> cb, bool isForce)
        {
            destroyEffect = cb;
            isForceDestroy = isForce;
        }

        public void Reset()
        {
            elapsed = 0;
        }

        private void Update()
        {
            elapsed += Time.deltaTime;
            if (elapsed >= time * timeMultiplier)
            {
                Suicide();
            }
        }

        public void Suicide()
        {
            if (destroyEffect != null)
            {
                destroyEffect(gameObject, isForceDestroy);
            }
            else
            {
                DestroyWithoutCallback();
            }
        }

        public void DestroyWithoutCallback()
        {
            Destroy(gameObject);
        }
    }
}
