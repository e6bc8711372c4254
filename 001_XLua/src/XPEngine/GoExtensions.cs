using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// GameObject 扩展
    /// </summary>
    public static class GoExtensions
    {
        /// <summary>
        /// 获取组件, adding it when the object has none.
        /// </summary>
        public static T EnsureComponent<T>(this GameObject go) where T : Component
        {
            T component = go.GetComponent<T>();
            if (component == null)
            {
                component = go.AddComponent<T>();
            }
            return component;
        }

        /// <summary>
        /// The same as EnsureComponent, under the name EffectMgr calls.
        /// </summary>
        public static T GetOrAddComponent<T>(this GameObject go) where T : Component
        {
            return go.EnsureComponent<T>();
        }
    }
}
