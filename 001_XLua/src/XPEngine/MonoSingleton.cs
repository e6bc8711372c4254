using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// 组件单例: the component on a GameObject of its own, made on first access (and again once it
    /// has been destroyed); OnInit runs once for each one made.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    instance.OnInit();
                }
                return instance;
            }
        }

        protected virtual void OnInit()
        {
        }
    }
}
