/*
 * Sprite atlas loader contract: set up by Init, then given an IBundleLoader to load through.
 */
namespace LanreRa
{
    /// <summary>
    /// spriteatlas资源加载器
    /// </summary>
    public interface ISpriteAtlasLoader
    {
        void Init();
        void SetLoader(IBundleLoader loader);
    }
}
