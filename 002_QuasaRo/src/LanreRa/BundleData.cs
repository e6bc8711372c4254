/*
 * Caches loaded AssetBundles and the assets taken from them, and decides when a bundle may be
 * unloaded. BundleLoader adds bundles through AddBundle and records which host bundle depends on
 * which through SetHostRes. Loads in progress, don't-unload marks and an optional preload set all
 * keep a bundle from being unloaded. A full Unload releases a bundle and destroys its cached
 * assets, then walks its dependency list from BundleMapping: it drops the host link from each
 * dependency and recursively unloads any dependency left with no hosts. InitData must run first,
 * since dependency lookups and UnloadObject go through the mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XPEngine;

namespace LanreRa
{
    /// <summary>
    /// 加载过程中暂时用到的一些数据，加载完成就可以清楚的数据
    /// </summary>
    public partial class BundleData
    {
        /// <summary>
        /// Loaded bundles keyed by bundle path. AddBundle is the only writer and ignores nulls and
        /// duplicates; unloading removes entries.
        /// </summary>
        private Dictionary<string, AssetBundle> mBundle = new Dictionary<string, AssetBundle>();            //记录当前资源文件的关系
        /// <summary>
        /// Reverse dependency links, from a dependency bundle path to the set of host bundles that
        /// loaded it. A non-empty set blocks Unload and ClearBundle for that path, and
        /// UnloadAllRely removes a key once its set is empty.
        /// </summary>
        private Dictionary<string, HashSet<string>> mHostPath = new Dictionary<string, HashSet<string>>();      //记录当前资源文件的关系
        /// <summary>
        /// Asset cache keyed by bundle path, then by asset name. GetObject and LoadAllObject fill
        /// it; UnloadObject and UnloadAllObject empty it.
        /// </summary>
        private Dictionary<string, Dictionary<string, UnityEngine.Object>> mObject = new Dictionary<string, Dictionary<string, UnityEngine.Object>>();    //加载过的资源对象
        /// <summary>
        /// Host bundles whose load is in progress; Unload returns at once for any path in this set.
        /// </summary>
        private HashSet<string> mHostLoading = new HashSet<string>();  //记录正在加载中依附资源文件
        /// <summary>
        /// Bundle paths that CanUnload refuses. SetDontUnload adds a bundle together with its
        /// listed dependencies, and a forced ClearBundle suspends this set only for that one pass.
        /// </summary>
        private HashSet<string> mDontUnload = new HashSet<string>();  //记录不能卸载的依附资源
        /// <summary>
        /// Null means preload mode is off. While it is non-null, CheckPreload collects each bundle
        /// touched along with its dependencies, and CanUnload refuses them; ClearBundle resets it
        /// to null on every call.
        /// </summary>
        private HashSet<string> mPreload; //除loadingbundle外，预加载当前资源文件会加载的依赖资源 ------ 用于卸载过滤掉当前资源文件,注意mPreload在一定时机需要清空
        private BundleLoader mLoader;
        private BundleMapping mMapping;
        /// <summary>
        /// 初始化数据基础
        /// </summary>
        /// <param name="loader"></param>
        /// <param name="mapping"></param>
        public void InitData(BundleLoader loader, BundleMapping mapping)
        {
            // The loader receives UnloadStep and PrintLog calls; the mapping supplies dependency
            // lists and asset-to-bundle lookups.
            mLoader = loader;
            mMapping = mapping;
        }
        /// <summary>
        /// 预加载当前bundle文件
        /// </summary>
        public void BeginPreload()
        {
            // A second call while preload mode is already on keeps the set collected so far
            // instead of starting over.
            if (mPreload != null)
            {
                return;
            }
            mPreload = new HashSet<string>();
        }

        /// <summary>
        /// 检查是否预加载当前的资源文件或其依赖项，是则加入
        /// </summary>
        public void CheckPreload(string bundlePath)
        {
            // Outside preload mode nothing is recorded.
            if (mPreload == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(bundlePath))
            {
                return;
            }
            //自己可以卸载
            if (mDontUnload.Contains(bundlePath))
            {
                // A bundle already marked by SetDontUnload is protected anyway, so it is not
                // tracked here.
                return;
            }
            if (mPreload.Contains(bundlePath))
            {
                return;
            }
            mPreload.Add(bundlePath);
            //依赖项不可以卸载
            List<string> reliess = mMapping?.GetAllDependences(bundlePath);
            if (reliess != null)
            {
                int len = reliess.Count;
                for (int i = 0; i < len; i++)
                {
                    string rely = reliess[i];
                    if (mDontUnload.Contains(rely))
                    {
                        continue;
                    }
                    if (!mPreload.Contains(rely))
                    {
                        mPreload.Add(rely);
                    }
                }
            }
        }
        /// <summary>
        /// 清除Bundle
        /// 非强制时，不会清除正在加载的bundle文件
        /// 非强制时，不会清除正在被引用的bundle文件
        /// 非强制时，如果执行预加载则不会清除已预加载的资源对象和依赖对象
        /// </summary>
        public void ClearBundle(bool force = false)
        {
            //强制时，加载中、被引用、预加载和不可卸载的都要卸载；不可卸载的标记在卸载后恢复
            HashSet<string> dontUnload = mDontUnload;
            // Forcing drops every loading and reference record and the preload set, and swaps in
            // an empty don't-unload set, so neither Unload's early returns nor CanUnload stop
            // anything; the saved set is put back at the end.
            if (force)
            {
                mHostLoading.Clear();
                mHostPath.Clear();
                mPreload = null;
                mDontUnload = new HashSet<string>();
            }
            // This set collects the bundles that will be unloaded.
            HashSet<string> unloadPaths = new HashSet<string>();
            // Paths are gathered first and unloaded after the loop, because Unload removes entries
            // from mBundle and changing a Dictionary while enumerating it throws.
            Dictionary<string, AssetBundle>.Enumerator eratorBundle = mBundle.GetEnumerator();
            while (eratorBundle.MoveNext())
            {
                KeyValuePair<string, AssetBundle> pair = eratorBundle.Current;
                string bundlePath = pair.Key;
                //强制所有的
                if (force)
                {
                    unloadPaths.Add(bundlePath);
                    continue;
                }
                //标记不可卸载
                if (mDontUnload.Contains(bundlePath))
                {
                    continue;
                }
                //已过滤
                if (unloadPaths.Contains(bundlePath))
                {
                    continue;
                }
                //预加载不处理
                if (mPreload != null && mPreload.Contains(bundlePath))
                {
                    continue;
                }
                //被引用着
                if (mHostPath.ContainsKey(bundlePath))
                {
                    if (mHostPath[bundlePath] != null)
                    {
                        if (mHostPath[bundlePath].Count > 0)
                        {
                            continue;
                        }
                    }
                }
                unloadPaths.Add(pair.Key);
            }
            eratorBundle.Dispose();
            //清除没有禁止卸载的bundle
            foreach (string hostBundlePath in unloadPaths)
            {
                // Each unload is a full one, so cached assets are destroyed and dependencies left
                // without hosts go too. A path collected here may already be gone by its turn, in
                // which case the calls find no entries.
                Unload(hostBundlePath, true);
            }
            // Asks Unity to free assets that nothing references now that the bundles are gone; the
            // GC calls after it collect the managed side.
            Resources.UnloadUnusedAssets();
            unloadPaths = null;
            // Preload mode ends after every clear, forced or not; BeginPreload must be called
            // again to resume it.
            mPreload = null;
            mDontUnload = dontUnload;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            mLoader?.PrintLog();
        }
        /// <summary>
        /// 是否有包
        /// </summary>
        public bool HasBundle(string bundlePath)
        {
            return mBundle.ContainsKey(bundlePath);
        }
        /// <summary>
        /// 加入包
        /// </summary>
        public void AddBundle(string bundlePath, AssetBundle bundle)
        {
            // The first bundle stored under a path is kept; later ones for the same path are
            // ignored.
            if (HasBundle(bundlePath))
            {
                return;
            }
            if (bundle == null)
            {
                Debuger.LogError("加入了一个空的bundle:" + bundlePath);
                return;
            }
            mBundle.Add(bundlePath, bundle);
        }
        /// <summary>
        /// 获取包
        /// </summary>
        public AssetBundle GetBundle(string bundlePath)
        {
            // Null for a path not loaded yet or already unloaded.
            if(!HasBundle(bundlePath))
            {
                return null;
            }
            return mBundle[bundlePath];
        }
        /// <summary>
        /// 是否有包里指定的对象
        /// </summary>
        public bool HasObject(string bundlePath, string assetName)
        {
            return mObject.ContainsKey(bundlePath) && mObject[bundlePath] != null && mObject[bundlePath].ContainsKey(assetName);
        }
        /// <summary>
        /// 获取包里的指定对象
        /// </summary>
        public UnityEngine.Object GetObject(string bundlePath, string assetName)
        {
            // A cached entry is returned as is, without touching the bundle.
            if (HasObject(bundlePath, assetName) == true)
            {
                return mObject[bundlePath][assetName];
            }
            // If the bundle is not loaded, the result is null and nothing is cached; callers load
            // the bundle through BundleLoader first.
            if (!HasBundle(bundlePath))
            {
                return null;
            }
            if (mBundle[bundlePath] == null)
            {
                Debuger.LogError(string.Format("获取assetObject出错，bundlePath={0},assetName={1}", bundlePath, assetName));
                return null;
            }
            // The untyped load returns an asset of that name, which is cached unless the name
            // already has an entry.
            UnityEngine.Object asset = mBundle[bundlePath].LoadAsset(assetName);
            //加入对象
            if (!mObject.ContainsKey(bundlePath))
            {
                mObject.Add(bundlePath, new Dictionary<string, UnityEngine.Object>());
            }
            if (!mObject[bundlePath].ContainsKey(assetName))
            {
                mObject[bundlePath].Add(assetName, asset);
            }
            return asset;
        }
        /// <summary>
        /// 获取包里的指定类型对象
        /// </summary>
        public T GetObject<T>(string bundlePath, string assetName) where T : UnityEngine.Object
        {
            // Loaded by type, so a Sprite and a Texture2D of one name both resolve; the cache keeps
            // the first non-null object under the name.
            if (HasObject(bundlePath, assetName) && mObject[bundlePath][assetName] is T cached)
            {
                return cached;
            }
            if (!HasBundle(bundlePath))
            {
                return null;
            }
            if (mBundle[bundlePath] == null)
            {
                Debuger.LogError(string.Format("获取assetObject出错，bundlePath={0},assetName={1}", bundlePath, assetName));
                return null;
            }
            T asset = mBundle[bundlePath].LoadAsset<T>(assetName);
            if (!mObject.ContainsKey(bundlePath))
            {
                mObject.Add(bundlePath, new Dictionary<string, UnityEngine.Object>());
            }
            if (asset != null && (!mObject[bundlePath].TryGetValue(assetName, out UnityEngine.Object old) || old == null))
            {
                mObject[bundlePath][assetName] = asset;
            }
            return asset;
        }
        /// <summary>
        /// 加载包里的所有对象
        /// </summary>
        public bool LoadAllObject(string bundlePath)
        {
            // Returns false when the bundle is not loaded or LoadAllAssets gives no array, and
            // true otherwise, even for an empty bundle.
            if (!HasBundle(bundlePath))
            {
                return false;
            }
            UnityEngine.Object[] assetList = mBundle[bundlePath].LoadAllAssets();
            if (assetList == null)
            {
                return false;
            }
            //加入对象
            if (!mObject.ContainsKey(bundlePath))
            {
                mObject.Add(bundlePath, new Dictionary<string, UnityEngine.Object>());
            }
            Dictionary<string, UnityEngine.Object> objDic = mObject[bundlePath];
            int len = assetList.Length;
            for (int i = 0; i < len; i++)
            {
                if (assetList[i] == null)
                {
                    continue;
                }
                // Assets are keyed by object name, so when two assets share a name, the one
                // already cached or listed first is kept.
                if (objDic.ContainsKey(assetList[i].name))
                {
                    continue;
                }
                objDic.Add(assetList[i].name, assetList[i]);
            }
            return true;
        }
        /// <summary>
        /// 设置主资源对象
        /// </summary>
        public void SetHostRes(string relyBundlePath, string hostBundlePath)
        {
            // Records that hostBundlePath depends on relyBundlePath. Repeated calls keep a single
            // link, so the count is of distinct hosts, not of loads.
            if (!mHostPath.ContainsKey(relyBundlePath))
            {
                mHostPath.Add(relyBundlePath, new HashSet<string>());
            }
            HashSet<string> hosts = mHostPath[relyBundlePath];
            if (!hosts.Contains(hostBundlePath))
            {
                hosts.Add(hostBundlePath);
            }
        }
        /// <summary>
        /// 加入主资源对象
        /// </summary>
        public void AddHostLoading(string hostBundlePath)
        {
            // Membership only, not a count: two overlapping loads of one host share one entry, and
            // a single RemoveHostLoading clears it.
            if (mHostLoading.Contains(hostBundlePath))
            {
                return;
            }
            mHostLoading.Add(hostBundlePath);
        }
        /// <summary>
        /// 移除主资源对象
        /// </summary>
        public void RemoveHostLoading(string hostBundlePath)
        {
            if (!mHostLoading.Contains(hostBundlePath))
            {
                return;
            }
            mHostLoading.Remove(hostBundlePath);
        }
        /// <summary>
        /// 检查是否可以卸载资源
        /// </summary>
        public bool CanUnload(string bundlePath)
        {
            // Only don't-unload marks and the preload set are checked here; loading and host
            // references are checked by Unload itself.
            if (mDontUnload.Contains(bundlePath))
            {
                return false;
            }
            if (mPreload != null)
            {
                //预加载模式下 检查是否预加载内的资源 有则不能卸载
                if (mPreload.Contains(bundlePath))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 设置不可卸载的资源文件以及依赖项
        /// </summary>
        public void SetDontUnload(string hostBundlePath)
        {
            // A bundle already marked, even one marked earlier as another bundle's dependency,
            // returns before its own dependencies are looked up.
            if (mDontUnload.Contains(hostBundlePath))
            {
                return;
            }
            mDontUnload.Add(hostBundlePath);
            //依赖项不可以卸载
            List<string> reliess = mMapping?.GetAllDependences(hostBundlePath);
            if (reliess != null)
            {
                int len = reliess.Count;
                for (int i = 0; i < len; i++)
                {
                    string rely = reliess[i];
                    if (mDontUnload.Contains(rely))
                    {
                        continue;
                    }
                    mDontUnload.Add(rely);
                }
            }
        }
        /// <summary>
        /// 卸载资源
        /// </summary>
        public void Unload(string hostBundlePath, bool unloadAllLoadedObjects = false)
        {
            // A host that is still loading, or still referenced by another host, is left
            // untouched, and so are its dependencies.
            if (mHostLoading.Contains(hostBundlePath))
            {
                return;
            }
            //被引用着
            if (mHostPath.ContainsKey(hostBundlePath))
            {
                if (mHostPath[hostBundlePath] != null)
                {
                    if (mHostPath[hostBundlePath].Count > 0)
                    {
                        return;
                    }
                }
            }
            //卸载当前bundle
            UnloadBundleOnly(hostBundlePath, unloadAllLoadedObjects);
            // Without unloadAllLoadedObjects, only the AssetBundle itself is released. Cached
            // assets and dependency links stay, and objects taken from the bundle remain usable.
            if (!unloadAllLoadedObjects)
            {
                return;
            }
            // UnloadAllRely runs with its default false, so this bundle, already removed above, is
            // not unloaded again, but its cached assets are destroyed. Dependencies reached from
            // it are unloaded with true.
            mLoader?.UnloadStep(hostBundlePath);
            //卸载当前bundles拥有的引用
            UnloadAllRely(hostBundlePath);
        }
        /// <summary>
        /// 递归卸载依赖bundle
        /// </summary>
        private void UnloadAllRely(string hostBundlePath, bool unloadAllLoadedObjects = false)
        {
            // Stops at a don't-unload or preloaded bundle, which also keeps that bundle's own
            // dependencies from being visited.
            if (!CanUnload(hostBundlePath))
            {
                return;
            }
            //卸当前文件
            UnloadBundleOnly(hostBundlePath, unloadAllLoadedObjects);
            UnloadAllObject(hostBundlePath);
            // Example: host H lists A and B, with A's hosts {H} and B's hosts {H, K}. Removing H
            // empties A's set, so A is dropped from mHostPath and unloaded recursively, while B
            // stays loaded for K.
            string[] dependencs = mMapping?.GetDependencies(hostBundlePath);
            if (dependencs == null)
            {
                return;
            }
            int len = dependencs.Length;
            for (int i = 0; i < len; i++)
            {
                string rely = dependencs[i];
                // A listed dependency that has no host record is skipped.
                if (mHostPath.ContainsKey(rely))
                {
                    if (mHostPath[rely].Contains(hostBundlePath))
                    {
                        mHostPath[rely].Remove(hostBundlePath);
                    }
                    if (mHostPath[rely].Count == 0)
                    {
                        mHostPath.Remove(rely);
                        //递归卸载依赖
                        UnloadAllRely(rely, true);
                    }
                }
            }
        }
        /// <summary>
        /// 卸载资源
        /// </summary>
        private void UnloadBundleOnly(string bundlePath, bool unloadAllLoadedObjects = false)
        {
            // The don't-unload and preload checks are repeated here because Unload calls this
            // method directly.
            if (!CanUnload(bundlePath))
            {
                return;
            }
            if (mBundle.ContainsKey(bundlePath))
            {
                if (mBundle[bundlePath] != null)
                {
                    string[] allRelyBundles = mMapping?.GetDependencies(bundlePath);
                    // Loaded objects are destroyed only when requested and when the mapping lists
                    // no dependencies for this bundle. A bundle with dependencies is always
                    // unloaded with false, so objects loaded from it outlive the AssetBundle.
                    bool isRelyBundle = allRelyBundles == null || allRelyBundles.Length == 0;
                    mBundle[bundlePath].Unload(unloadAllLoadedObjects && isRelyBundle);
                }
                // The entry is removed even if the stored bundle had become null.
                mBundle.Remove(bundlePath);
            }
        }
        /// <summary>
        /// 卸载资源对象
        /// </summary>
        public void UnloadObject(string assetName)
        {
            // Maps the asset name back to its bundle path, which needs the mapping set by
            // InitData; unknown names do nothing.
            string bundlePath = mMapping.GetBundlePath(assetName);
            if (string.IsNullOrEmpty(bundlePath))
            {
                return;
            }
            if (!mObject.ContainsKey(bundlePath))
            {
                return;
            }
            Dictionary<string, UnityEngine.Object> dtObj = mObject[bundlePath];
            if (dtObj.ContainsKey(assetName))
            {
                // Passing true lets DestroyImmediate destroy an asset rather than only scene
                // objects.
                UnityEngine.Object.DestroyImmediate(dtObj[assetName], true);
                dtObj.Remove(assetName);
            }
            // Once a bundle's last cached asset is gone, the bundle gets a full Unload, which
            // still applies the loading, host and don't-unload checks.
            if (dtObj.Count == 0)
            {
                Unload(bundlePath, true);
            }
        }
        /// <summary>
        /// 卸载所有资源对象
        /// </summary>
        public void UnloadAllObject(string bundlePath)
        {
            // Protected bundles keep their cached assets.
            if (!CanUnload(bundlePath))
            {
                return;
            }
            if (mObject.ContainsKey(bundlePath))
            {
                if (mObject[bundlePath] != null)
                {
                    Dictionary<string, UnityEngine.Object>.Enumerator e = mObject[bundlePath].GetEnumerator();
                    while (e.MoveNext())
                    {
                        KeyValuePair<string, UnityEngine.Object> p = e.Current;
                        // The Unity null check skips objects that were already destroyed
                        // elsewhere.
                        if (p.Value)
                        {
                            UnityEngine.Object.DestroyImmediate(p.Value, true);
                        }
                    }
                    e.Dispose();
                    mObject[bundlePath].Clear();
                }
                mObject.Remove(bundlePath);
            }
        }

        /// <summary>
        /// 获取所有bundle
        /// </summary>
        public Dictionary<string, AssetBundle> GetAllBundle()
        {
            // Returns the live dictionary, not a copy, so a caller's changes alter this cache.
            return mBundle;
        }
        /// <summary>
        /// 获取所有bundle里的对象
        /// </summary>
        public Dictionary<string, Dictionary<string, UnityEngine.Object>> GetAllObject()
        {
            // Also the live cache, as in GetAllBundle.
            return mObject;
        }
    }
}
