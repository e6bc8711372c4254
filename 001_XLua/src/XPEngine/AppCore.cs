using System;
using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// 应用
    /// </summary>
    public static class AppCore
    {
        /// <summary>
        /// 退出游戏: raised once when the application quits (Application.Quit).
        /// </summary>
        public static event Action AppQuitGame;

        static AppCore()
        {
            Application.quitting += () => AppQuitGame?.Invoke();
        }
    }
}
