/*
 * At startup, Start sets release mode, binds four service interfaces to their implementations in
 * DependencyResolver and points the bundle loader at the Launcher module, all before the Lua
 * environment is read from LuaLocate, initialised and told to start the launcher.
 */
using LanreRa;
using QuasaRo;
using UnityEngine;
using XPEngine;
using XPEngine.Lua;
using XPEngine.Sound;

namespace Game.Startup
{
    /// <summary>
    /// 游戏启动：引擎启动的第一个脚本，绑定服务并启动Lua
    /// </summary>
    public class Main : MonoBehaviour
    {
        /// <summary>
        /// 启动器所在的Bundle模块
        /// </summary>
        public const string LauncherModule = "Launcher";

        void Start()
        {
            // 发布模式：从Bundle和热更目录加载
            AppConst.IsRelease = true;

            DependencyResolver.Bind<ILuaEnv, XluaEnv>();
            DependencyResolver.Bind<IDownload, Download>();
            DependencyResolver.Bind<IAudioPlayer, AudioPlayer>();
            DependencyResolver.Bind<IMusicPlayer, MusicPlayer>();

            LoaderLocate.SetBundleLoaderModule(LauncherModule);

            ILuaEnv lua = LuaLocate.Lua;
            lua.InitEnv();
            // StartGame is handed over as a method group, not called here.
            lua.StartLauncher(lua.StartGame);
        }
    }
}
