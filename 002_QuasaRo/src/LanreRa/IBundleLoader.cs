/*
 * Sets the contract for loading Unity assets out of AssetBundles. A loader is set up for one
 * module, with an optional BuilderDecrypt applied to bytes. After that it returns prefabs,
 * sprites, textures, raw bytes, strings or generic objects by asset name. It can also load or
 * unload whole bundles, keep chosen bundles or assets from being unloaded, start a preload and
 * clear everything it loaded. The decrypt parameter defaults to null, so an implementation has to
 * accept a missing transform.
 */
namespace LanreRa
{
    using UnityEngine;

    public interface IBundleLoader
    {
        void InitLoader(string moduleName, BuilderDecrypt decryptHandler = null);
        GameObject LoadPrefab(string assetName);
        byte[] LoadBytes(string assetName);
        string LoadString(string assetName);
        string BundlePath(string assetName);
        Sprite LoadSprite(string assetName);
        Texture2D LoadTexture2D(string assetName);
        UnityEngine.Object LoadObject(string assetName, bool isLoadAllAsset = false);

        /// <summary>
        /// 同步加载
        /// </summary>
        /// <param name="assetName">资源名称</param>
        /// <param name="isLoadAllAsset">加载同名</param>
        /// <param name="isCompUnload">加载完成后自动释放</param>
        T LoadSync<T>(string assetName, bool isLoadAllAsset = false,bool isCompUnload = false)
            where T : Object;

        /// <summary>
        /// 仅仅加载bundle
        /// </summary>
        AssetBundle OnlyLoadBundle(string assetName);

        /// <summary>
        /// 直接加载bundle
        /// </summary>
        AssetBundle LoadBundle(string bundlePath);

        /// <summary>
        /// 资源释放
        /// </summary>
        void UnloadAsset(string assetName);

        /// <summary>
        /// 开始预加载
        /// </summary>
        void BeginPreload();

        /// <summary>
        /// 设置不被释放
        /// </summary>
        void SetDontUnload(string bundlePath);

        /// <summary>
        /// Asset-name counterpart of SetDontUnload, which takes a bundle path.
        /// </summary>
        void SetDontUnloadAsset(string assetName);

        /// <summary>
        /// 释放管理器加载的所有 AssetBundle 资源
        /// </summary>
        void Clear(bool force = false);
    }
}
