using System;
using System.Collections.Generic;

namespace XPEngine
{
    /// <summary>
    /// 服务定位: the start binds each service once; GetService hands out one shared instance.
    /// </summary>
    public static class DependencyResolver
    {
        private static readonly Dictionary<Type, Lazy<object>> services = new Dictionary<Type, Lazy<object>>();

        /// <summary>
        /// 绑定服务: TImpl is created on the first GetService of TService, then reused.
        /// </summary>
        public static void Bind<TService, TImpl>() where TImpl : TService, new()
        {
            services[typeof(TService)] = new Lazy<object>(() => new TImpl());
        }

        /// <summary>
        /// 获取服务, or null when nothing is bound to T.
        /// </summary>
        public static T GetService<T>()
        {
            return services.TryGetValue(typeof(T), out var service) ? (T)service.Value : default(T);
        }
    }
}
