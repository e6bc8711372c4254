/*
 * Answers Unity's late-binding atlas requests by loading the named SpriteAtlas synchronously
 * through the loader given to SetLoader. Init subscribes only once and removes the subscription
 * when the app quits.
 */
using System;
using UnityEngine;
using UnityEngine.U2D;
using XPEngine;

namespace LanreRa
{
    public class SpriteAtlasLoader : ISpriteAtlasLoader
    {
        private IBundleLoader loader;
        private bool bInitAtlas = false;
        public void Init()
        {
            if (bInitAtlas)
            {
                return;
            }
            bInitAtlas = true;
            SpriteAtlasManager.atlasRequested += RequestLateBindingAtlas;
            AppCore.AppQuitGame += () => { SpriteAtlasManager.atlasRequested -= RequestLateBindingAtlas; };
        }
        public void SetLoader(IBundleLoader loader)
        {
            this.loader = loader;
        }
        private void RequestLateBindingAtlas(string atlasName, Action<SpriteAtlas> lateCallback)
        {
            // If there is no loader, no callback or no loadable atlas, the request goes
            // unanswered.
            if(loader == null)
            {
                return;
            }
            if (lateCallback == null)
            {
                return;
            }
            SpriteAtlas sa = loader.LoadSync<SpriteAtlas>(atlasName, false, false);
            if (sa == null)
            {
                return;
            }
            lateCallback(sa);
        }
    }
}
