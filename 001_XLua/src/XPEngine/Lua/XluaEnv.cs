/*
 * Wraps one lazily created xLua VM and drives it in order: InitEnv registers a custom loader, an
 * update callback and the rapidjson and pb built-ins. StartLauncher runs the launcher script, and
 * StartGame then switches the loader source, starts the main Lua code and caches its global Update
 * for OnUpdate. The remaining methods run chunks, optionally inside a caller's table, and log
 * exceptions instead of throwing them.
 */
using System;
using System.Text;
using UnityEngine;
using XLua;
using XLua.LuaDLL;
using XPEngine;
using XPEngine.ProfilerMonitor;
using LanreRa;
using Debug = XPEngine.Debuger;

namespace XPEngine.Lua
{
    /// <summary>
    /// Lua环境
    /// </summary>
    public class XluaEnv : ILuaEnv
    {
        /// <summary>
        /// GCCollect and OnUpdate read this field directly, so unlike the LuaEnv property they
        /// never create a VM.
        /// </summary>
        private LuaEnv luaEnv;

        private LuaEnv.CustomLoader customLoader;

        /// <summary>
        /// Cached by StartGame and null until then, so OnUpdate only ticks the VM before the game
        /// starts.
        /// </summary>
        LuaFunction luaUpdate;

        /// <summary>
        /// Stays true until StartGame clears it; CustomLoaderMethod uses it to choose between
        /// BundleLoader and LuaLoader.
        /// </summary>
        bool isLauncher = true;

        /// <summary>
        /// Lua虚拟机
        /// </summary>
        /// <value>The lua env.</value>
        public LuaEnv LuaEnv
        {
            get
            {
                // The VM is created on first access, and every later access returns the same
                // instance.
                if (luaEnv == null)
                {
                    luaEnv = new LuaEnv();
                }
                return luaEnv;
            }

            private set => luaEnv = value;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void InitEnv()
        {
            customLoader = CustomLoaderMethod;
            // Registered here so that the require calls in StartLauncher and StartGame go through
            // CustomLoaderMethod; InitEnv therefore has to run first.
            LuaEnv.AddLoader(customLoader);
            Updater.AddUpdate(OnUpdate);

            // 初始化内置Loader
            InitBuildin();

            VSCodeStart.Startup(LuaEnv);
        }

        /// <summary>
        /// 开始游戏
        /// </summary>
        public void StartLauncher(Action pCallBack)
        {
            try
            {
                LuaEnv.DoString("require \"LuaLauncher\"");

                LuaTable luaLauncher = LuaEnv.Global.Get<LuaTable>("LuaLauncher");
                // pCallBack is handed to Lua's Startup; if any step above throws, the error is
                // only logged and the callback is never passed on.
                luaLauncher.Get<LuaFunction>("Startup").Action(pCallBack);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 开始游戏
        /// </summary>
        public void StartGame()
        {
            try
            {
                // Cleared before the require below so that Main and everything it requires load
                // through LuaLoader rather than BundleLoader.
                isLauncher = false;

                LuaEnv.DoString($"require \"LuaCode/LuaFramework/Main\"");

                LuaFunction luaFunction = LuaEnv.Global.Get<LuaFunction>("StartGame");
                luaFunction.Action();

                // Fetched after StartGame has run, so OnUpdate calls Lua Update only from then on;
                // it stays null if an earlier line threw.
                luaUpdate = LuaEnv.Global.Get<LuaFunction>("Update");

                // 添加Lua GC回调
                ProfilerReporter.reporter += GetLuaGC;
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 垃圾回收
        /// </summary>
        public void GCCollect()
        {
            if (luaEnv != null)
            {
                luaEnv.Tick();
                // Tick runs xLua's pending housekeeping before FullGc does a full Lua collection;
                // nothing happens when no VM exists.
                luaEnv.FullGc();
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        private void OnUpdate()
        {
            try
            {
                if (luaEnv != null)
                {
                    luaEnv.Tick();
                }

                if (luaUpdate != null)
                {
                    // Lua receives the real time since startup in seconds; an exception is logged,
                    // and the next update calls again.
                    luaUpdate.Action(Time.realtimeSinceStartup);
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 自定义加载方法
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        byte[] CustomLoaderMethod(ref string path)
        {
            if (isLauncher)
                return LoaderLocate.BundleLoader.LoadBytes(path);
            else
                return LoaderLocate.LuaLoader.LoadBytes(path);
        }

        /// <summary>
        /// 初始化内置
        /// </summary>
        private void InitBuildin()
        {
            LuaEnv.AddBuildin("rapidjson", XLua.LuaDLL.Lua.LoadRapidJson);
            // These make require "rapidjson" and require "pb" resolve to the native modules.
            LuaEnv.AddBuildin("pb", XLua.LuaDLL.Lua.LoadLuaProfobuf);
        }

        /// <summary>
        /// 执行Lua上下文
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="luaFile"></param>
        public LuaTable DoLuaContext(LuaTable tbl, string luaFile)
        {
            // 加载Lua脚本
            byte[] context = LoaderLocate.LuaLoader.LoadBytes(luaFile);
            // A null result from the loader is treated as a missing file, and tbl is returned
            // untouched.
            if (context == null)
            {
                Debug.LogError("不存在文件：{0}", luaFile);
                return tbl;
            }
            // 转换加载出来的字节为UTF8字符串
            string text = Encoding.UTF8.GetString(context);
            // The text runs with tbl as its environment, so the script's globals land in tbl;
            // luaFile becomes the chunk name in errors.
            try
            {
                // 设置该Table的值
                LuaEnv.DoString(text, luaFile, tbl);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
            // The same tbl comes back on success and on failure, so the result does not show
            // whether the script ran.
            return tbl;
        }

        /// <summary>
        /// 执行Lua上下文字符串
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="luaFile"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public LuaTable DoStringLuaContext(LuaTable tbl, string luaFile, string context)
        {
            // A null or empty context is logged and leaves tbl unchanged.
            if (string.IsNullOrEmpty(context))
            {
                Debug.LogError("DoStringLuaContext为空：{0}", luaFile);
                return tbl;
            }

            try
            {
                // 设置该Table的值
                LuaEnv.DoString(context, luaFile, tbl);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
            return tbl;
        }

        /// <summary>
        /// 导入Lua文件
        /// </summary>
        /// <param name="luaFile"></param>
        /// <returns></returns>
        public object[] Require(string luaFile)
        {
            object[] result = null;
            try
            {
                // The leading return makes the module's value come back as result[0]; for example,
                // "A/B" runs return require "A/B".
                string requireLua = string.Format("return require \"{0}\"", luaFile);
                result = DoString(requireLua);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// 执行Lua字符串
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public object[] DoString(string context)
        {
            object[] result = null;
            try
            {
                // Returns whatever the chunk returns; on an error the exception is logged and null
                // comes back.
                result = LuaEnv.DoString(context);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// 获取Lua分析属性
        /// </summary>
        /// <returns></returns>
        private string GetLuaGC()
        {
            int nResult = 0;
            try
            {
                // Memory is read through the located ILuaEnv and integer-divided by 1024, so 40960
                // gives 40; on failure it stays 0.
                nResult = LuaLocate.Lua.LuaEnv.Memroy / 1024;
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
            // FormatContent gets true only below 30: 29 gives true and 40 gives false.
            string strLuaGC = ProfilerReporter.FormatTitle("LuaGC：")
                + ProfilerReporter.FormatContent(nResult.ToString() + "M", nResult < 30) + "（标准<30M）" + "\r\n";
            return strLuaGC;
        }
    }
}
