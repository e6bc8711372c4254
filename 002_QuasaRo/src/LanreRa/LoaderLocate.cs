/*
 * Static registry of loading services keyed by module name. Sandboxes and bundle loaders are
 * created on first request and cached, and setters can replace them with custom ones; the Lua byte
 * loader and the atlas loader are single instances made on first access. The decrypt handlers in
 * LuaLoaderDecrypt and DicBundleDecrypt are read only at creation, so they must be set before the
 * first request for the matching loader. BundleLoader returns the loader chosen by
 * SetBundleLoaderModule and is null until that is called.
 */
using System.Collections.Generic;
using QuasaRo;
using XPEngine;

namespace LanreRa
{
    public static class LoaderLocate
    {
        public static BuilderDecrypt LuaLoaderDecrypt = null;              //Lua文件加载解密处理
        public static Dictionary<string, BuilderDecrypt> DicBundleDecrypt = null; //Bundle文件加载解密处理，字典格式
        private static ISpriteAtlasLoader mAtlasLoader = null;
        private static Dictionary<string, ISandbox> mAllSandbox = new Dictionary<string, ISandbox>();
        /// <summary>
        /// 图集加载器
        /// </summary>
        public static ISpriteAtlasLoader AtlasLoader
        {
            get {
                if(mAtlasLoader == null)
                {
                    // Created but not initialised; the caller still has to call Init and
                    // SetLoader.
                    mAtlasLoader = new SpriteAtlasLoader();
                }
                return mAtlasLoader;
            }
            set { mAtlasLoader = value; }
        }
        /// <summary>
        /// 设置沙箱加载类，提供自定义-------可不用
        /// </summary>
        public static void SetSandbox(string moduleName, ISandbox sandbox)
        {
            mAllSandbox[moduleName] = sandbox;
        }
        /// <summary>
        /// 获取沙箱
        /// </summary>
        public static ISandbox GetSandbox(string moduleName, bool assignSandboxRes = false)
        {
            // The flag is used only when the sandbox is first created. Later calls for the same
            // module get the cached sandbox whatever they pass.
            if (!mAllSandbox.ContainsKey(moduleName))
            {
                ISandbox sandbox = new SandboxData();
                sandbox.InitData(moduleName, assignSandboxRes);
                mAllSandbox[moduleName] = sandbox;
            }
            return mAllSandbox[moduleName];
        }
        //-------------------自身模块加载工具------------------------
        private static IBytesLoader mLuaLoader = null;
        /// <summary>
        /// 字节加载器---加载Lua文件，对应的头文明找对应的读取
        /// </summary>
        public static IBytesLoader LuaLoader
        {
            get {
                if(mLuaLoader ==  null)
                {
                    mLuaLoader = new BytesLoader();
                    // A handler assigned to LuaLoaderDecrypt after this point does not affect the
                    // existing loader.
                    mLuaLoader.InitLoader(LuaLoaderDecrypt);
                }
                return mLuaLoader;
            }
            set { mLuaLoader = value; }
        }
        //-------------------统一模块加载工具------------------------
        private static Dictionary<string, IBundleLoader> mAllBundleLoader = new Dictionary<string, IBundleLoader>();
        /// <summary>
        /// 设置bundle加载，提供自定义
        /// </summary>
        public static void SetBundleLoader(string moduleName, IBundleLoader loader)
        {
            mAllBundleLoader[moduleName] = loader;
        }
        /// <summary>
        /// 获取bundle加载---预加载
        /// </summary>
        public static IBundleLoader GetBundleLoader(string moduleName)
        {
            if (!mAllBundleLoader.ContainsKey(moduleName))
            {
                IBundleLoader loader = new BundleLoader();
                BuilderDecrypt decrypt = null;
                // A module without an entry gets a loader with no decryption.
                if (DicBundleDecrypt != null && DicBundleDecrypt.ContainsKey(moduleName))
                {
                    decrypt = DicBundleDecrypt[moduleName];
                }
                loader.InitLoader(moduleName, decrypt);
                mAllBundleLoader[moduleName] = loader;
            }
            return mAllBundleLoader[moduleName];
        }
        //以下是工作目录的切换
        //-------------------当前激活的模块加载工具-------------------
        private static IBundleLoader bundleLoader = null;
        /// <summary>
        /// 设置激活的模块加载工具
        /// </summary>
        public static void SetBundleLoaderModule(string pModuleName)
        {
            // Creates the module's loader if needed; the switch affects only code that reads
            // BundleLoader afterwards.
            bundleLoader = GetBundleLoader(pModuleName);
        }
        /// <summary>
        /// 当前激活的模块加载
        /// </summary>
        public static IBundleLoader BundleLoader
        {
            get
            {
                return bundleLoader;
            }
        }
    }
}
