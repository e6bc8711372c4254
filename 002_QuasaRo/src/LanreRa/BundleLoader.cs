/*
 * Public loading front end for one module. Asset names are mapped to bundle paths by
 * BundleMapping, and bundles are read through the module's sandbox, decrypted first when a handler
 * is given. Bundles are then cached in BundleData along with the assets taken from them. LoadSync
 * is the shared path: a cache hit returns at once; otherwise the bundle's listed dependencies and
 * then the bundle itself are loaded, the asset is fetched, and the bundle may be released right
 * after. When AppConst.IsRelease is false, most calls return early and LoadSync goes to
 * EditorLoadSync. InitLoader must run before any load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using XPEngine;

namespace LanreRa
{
    /// <summary>
    /// 外部调用的类
    /// </summary>
    public class BundleLoader : IBundleLoader
    {
        private string mModuleName = string.Empty;
        private BuilderDecrypt mDecryptHandler;                         //解密对象——需要加密的模块使用，不需要加密的模块为null
        private BundleData mBundleData = new BundleData();
        private BundleMapping mBundleMapping = new BundleMapping();
        private Dictionary<string, UnityEngine.Object> mEditorObj = new Dictionary<string, UnityEngine.Object>(); //只有非发布版本会用到
        private ISandbox mSandBox;
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitLoader(string moduleName, BuilderDecrypt decryptHandler = null)
        {
            // The module name keys both the mapping files and the sandbox. Whether a decrypt
            // handler is given sets the flag passed to the sandbox.
            mModuleName = moduleName;                    //模块名称
            mDecryptHandler = decryptHandler;            //解密对象 
            mBundleMapping.InitData(moduleName, decryptHandler);
            mBundleData.InitData(this, mBundleMapping);
            mSandBox = LoaderLocate.GetSandbox(moduleName, decryptHandler != null);
        }
        /// <summary>
        /// 启动预加载
        /// </summary>
        public void BeginPreload()
        {
            if (!AppConst.IsRelease)
            {
                return;
            }
            mBundleData.BeginPreload();
        }
        /// <summary>
        /// 设置不可卸载
        /// </summary>
        public void SetDontUnload(string bundlePath)
        {
            if (!AppConst.IsRelease)
            {
                return;
            }
            mBundleData.SetDontUnload(bundlePath);
        }
        /// <summary>
        /// 设置不可卸载,使用资源名称命名
        /// </summary>
        /// <param name="assetName"></param>
        public void SetDontUnloadAsset(string assetName)
        {
            if (!AppConst.IsRelease)
            {
                return;
            }
            string bundlePath = mBundleMapping.GetBundlePath(assetName);
            if (string.IsNullOrEmpty(bundlePath))
            {
                return;
            }
            mBundleData.SetDontUnload(bundlePath);
        }
        /// <summary>
        /// 清除缓存
        /// </summary>
        public void Clear(bool force = false)
        {
            if (!AppConst.IsRelease)
            {
                return;
            }
            mBundleData.ClearBundle(force);
        }
        /// <summary>
        /// 加载字节数据
        /// </summary>
        public byte[] LoadBytes(string assetName)
        {
            // Loads every asset of the bundle, then releases the bundle through Unload without
            // destroying objects, so the TextAsset stays cached. Unload skips the release when the
            // bundle is loading, referenced, marked don't-unload or preloaded.
            return LoadSync<TextAsset>(assetName, true, true).bytes;
        }
        /// <summary>
        /// 加载文本
        /// </summary>
        public string LoadString(string assetName)
        {
            return LoadSync<TextAsset>(assetName, true, true).text;
        }
        /// <summary>
        /// 加载预制体
        /// </summary>
        public GameObject LoadPrefab(string assetName)
        {
            return LoadSync<GameObject>(assetName, false, false);
        }
        /// <summary>
        /// 加载图集精灵
        /// </summary>
        public Sprite LoadSprite(string assetName)
        {
            // The mapping is consulted twice: first for the sprite's bundle path, then with that
            // bundle path used as an asset name. If the bundle path has no entry of its own, the
            // sprite is loaded directly; otherwise a SpriteAtlas is loaded under that name and
            // asked for the sprite. An unmapped sprite name gives an empty path, which logs an
            // error and then takes the direct branch.
            string bundePath = mBundleMapping.GetBundlePath(assetName);
            if (string.IsNullOrEmpty(mBundleMapping.GetBundlePath(bundePath)))
            {
                return LoadSync<Sprite>(assetName);
            }
            UnityEngine.U2D.SpriteAtlas atlas = LoadSync<UnityEngine.U2D.SpriteAtlas>(bundePath, false, false);
            return atlas.GetSprite(assetName);
        }
        /// <summary>
        /// 加载纹理2D
        /// </summary>
        public Texture2D LoadTexture2D(string assetName)
        {
            return LoadSync<Texture2D>(assetName, false, false);
        }
        /// <summary>
        /// 加载资源对象
        /// </summary>
        public UnityEngine.Object LoadObject(string assetName, bool isLoadAllAsset = false)
        {
            return LoadSync<UnityEngine.Object>(assetName, isLoadAllAsset, false);
        }
        public AssetBundle OnlyLoadBundle(string assetName)
        {
            if(!AppConst.IsRelease)
            {
                return null;
            }
            // Loads the asset's bundle and its dependencies without taking any asset out of it.
            string bundlePath = mBundleMapping.GetBundlePath(assetName);
            if (string.IsNullOrEmpty(bundlePath))
            {
                return null;
            }
            return LoadBundle(bundlePath);
        }
        /// <summary>
        /// 直接同步加载Bundle
        /// </summary>
        public AssetBundle LoadBundle(string bundlePath)
        {
            if (!AppConst.IsRelease)
            {
                return null;
            }
            // The bundle joins the preload set, when preload mode is on, before it is loaded.
            mBundleData.CheckPreload(bundlePath);
            LoadDependencies(bundlePath);
            // Null when the file could not be read or loaded, since load errors are only logged.
            return mBundleData.GetBundle(bundlePath);
        }
        /// <summary>
        /// 获取bundle的存储路径
        /// </summary>
        public string BundlePath(string assetName)
        {
            string bundlePath = mBundleMapping.GetBundlePath(assetName);
            if (!AppConst.IsRelease)
            {
                // Example: bundlePath "ui/main" gives "Assets/GameAssets/ui/main". Cutting the
                // leading "Assets" leaves "/GameAssets/ui/main", which is appended to
                // Application.dataPath.
                string editorBundlePath = "Assets/GameAssets/" + bundlePath;
                return Application.dataPath + editorBundlePath.Substring("Assets".Length);
            }
            return mSandBox.FullPath(bundlePath);
        }
        /// <summary>
        /// 直接同步加载资源，可传入泛型(泛型，外部会监测类型，在赋值给变量时)
        /// </summary>
        public T LoadSync<T>(string assetName, bool isLoadAllAsset = false, bool isCompUnload = false) where T : UnityEngine.Object
        {
            string bundlePath = mBundleMapping.GetBundlePath(assetName);
            if (string.IsNullOrEmpty(bundlePath))
            {
                Debuger.LogError("文件映射不存在资源{0}", assetName);
                return null;
            }
            if (!AppConst.IsRelease)
            {
                return EditorLoadSync<T>(bundlePath);
            }
            // The bundle is registered with the preload set before the cache lookup, so even a
            // cache hit counts during preload.
            mBundleData.CheckPreload(bundlePath);
            T loadedObj = mBundleData.GetObject<T>(bundlePath, assetName);
            if (loadedObj == null)
            {
                //加载依赖包
                LoadDependencies(bundlePath);
                //把没有加载的对象加载
                if (isLoadAllAsset)
                {
                    mBundleData.LoadAllObject(bundlePath);
                }
                loadedObj = mBundleData.GetObject<T>(bundlePath, assetName);
                // Releases only the AssetBundle and keeps the loaded object, as BundleData.Unload
                // does when unloadAllLoadedObjects is false.
                if(isCompUnload)
                {
                    mBundleData.Unload(bundlePath);
                }
            }
            return loadedObj;
        }
        /// <summary>
        /// 卸载资源对象
        /// </summary>
        public void UnloadAsset(string assetName)
        {
            mBundleData.UnloadObject(assetName);
        }
        /// <summary>
        /// 卸载步骤
        /// </summary>
        public void UnloadStep(string bundlePath)
        {

        }
        /// <summary>
        /// 加载依赖文件
        /// </summary>
        private void LoadDependencieBundle(string bundlePath, string host = null)
        {
            // The host link is recorded before the already-loaded check. A dependency shared by
            // several hosts therefore collects every host, even though only the first one actually
            // loads it.
            if (!string.IsNullOrEmpty(host))
            {
                mBundleData.SetHostRes(bundlePath, host);
            }
            if (mBundleData.HasBundle(bundlePath))
            {
                return;
            }
            try
            {
                // With a decrypt handler, the whole file is read into memory and decrypted before
                // LoadFromMemory; without one, Unity reads it directly from disk.
                string fullPath = mSandBox.FullPath(bundlePath);
                AssetBundle bundle = null;
                if (mDecryptHandler != null)
                {
                    byte[] buffer = File.ReadAllBytes(fullPath);
                    buffer = mDecryptHandler(buffer);
                    bundle = AssetBundle.LoadFromMemory(buffer);
                }
                else
                {
                    bundle = AssetBundle.LoadFromFile(fullPath);
                }
                mBundleData.AddBundle(bundlePath, bundle);
            }
            catch (Exception e)
            {
                // The error is logged and swallowed, and the bundle is then simply absent from
                // BundleData.
                Debuger.LogError("Error " + e.ToString());
            }
        }
        /// <summary>
        /// 加载依赖文件
        /// </summary>
        private void LoadDependencies(string bundlePath, string host = null)
        {
            // If the bundle itself is already loaded, its dependencies are not revisited and no
            // host links are added.
            if(mBundleData.HasBundle(bundlePath))
            {
                return;
            }
            string[] relys = mBundleMapping.GetDependencies(bundlePath);
            //加载自己的bundle前，先加载依赖的bundle
            if (relys != null && relys.Length > 0)
            {
                int len = relys.Length;
                for (int i = 0; i < len; i++)
                {
                    // Each listed dependency is loaded before this bundle, with this bundle
                    // recorded as its host; the dependencies' own lists are not followed.
                    LoadDependencieBundle(relys[i], bundlePath);
                }
            }
            //加载自己的bundle
            LoadDependencieBundle(bundlePath);
        }
        /// <summary>
        /// 日志打印
        /// </summary>
        public void PrintLog()
        {
            // Apart from the release check, this method does nothing.
            if (!AppConst.IsRelease)
            {
                return;
            }
        }

        /// <summary>
        /// 编译器下调试
        /// </summary>
        private T EditorLoadSync<T>(string bundlePath) where T : UnityEngine.Object
        {
            // Returns the default value, which is null for these reference types.
            return default(T);
        }
    }
}
