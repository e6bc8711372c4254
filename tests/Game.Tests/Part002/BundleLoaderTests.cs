/*
 * Tests the module bundle loader, the Lua loader, the sandbox list and the sprite atlas loader,
 * using files that the Files helpers write into a temp folder. Each test first calls Files.Setup,
 * which resets the engine and points the persistent and streaming folders at that temp folder, so
 * no state carries over from an earlier test. Files.Module writes a module's mapping and
 * dependency index bundles and its asset bundles, adds them to the module's sandbox list, and
 * returns that module's loader.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using LanreRa;
using QuasaRo;
using UnityEngine;
using UnityEngine.U2D;
using XPEngine;
using Xunit;

namespace Game.Tests.Part002
{
    public class BundleLoaderTests
    {
        [Fact]
        public void ModuleAssetsLoadFromTheirBundlesAndUnloadWithTheDependencyTheyAloneHold()
        {
            Files.Setup();
            // The dependency is not in the sandbox list, so it is read from the built-in folder.
            Files.Write(Path.Combine(AppConst.InlayResDir, "Ld/common"), Files.Zip("BuildGrab.mat", ""));
            // The mapping JSON maps asset names to bundle paths, and the dependency JSON makes
            // Ld/main depend on Ld/common. Each bundle array is a bundle path followed by entry
            // name and text pairs, so cfg.txt holds "hello" and the prefab and png entries are
            // empty.
            var loader = Files.Module("Ld", "{\"cfg\":\"Ld/main\",\"hero\":\"Ld/main\",\"icon\":\"Ld/main\",\"BuildGrab\":\"Ld/common\"}",
                "{\"Ld/main\":[\"Ld/common\"]}", new[] { "Ld/main", "cfg.txt", "hello", "hero.prefab", "", "icon.png", "" });

            Assert.Equal("hello", loader.LoadString("cfg"));
            Assert.Equal("hello", Encoding.UTF8.GetString(loader.LoadBytes("cfg")));
            var hero = loader.LoadPrefab("hero");
            Assert.Equal("hero", hero.name);
            Assert.Equal("icon", loader.LoadSprite("icon").name);
            Assert.Equal("icon", loader.LoadTexture2D("icon").name);
            // BuildGrab is mapped straight to Ld/common, the bundle that Ld/main depends on.
            var material = loader.LoadObject("BuildGrab") as Material;
            Assert.NotNull(material);

            // Unloading the last asset of a bundle unloads it, and the dependency only it held.
            foreach (var asset in new[] { "cfg", "hero", "icon" }) loader.UnloadAsset(asset);
            // BuildGrab is never unloaded by name, yet its material is gone: Ld/common leaves with
            // Ld/main, its only host. These null checks rely on Unity's overloaded equality, which
            // reports destroyed objects as null.
            Assert.True(hero == null && material == null);

            hero = loader.LoadPrefab("hero");
            // A plain Clear unloads the reloaded bundle, which destroys the prefab.
            loader.Clear();
            Assert.True(hero == null);

            // A forced clear unloads a bundle kept from unloading too.
            hero = loader.LoadPrefab("hero");
            // Keeps hero's bundle through a plain Clear; passing true to Clear overrides this.
            loader.SetDontUnloadAsset("hero");
            loader.Clear(true);
            Assert.True(hero == null);

            // A module whose index bundles are missing has no assets and no dependencies.
            var none = LoaderLocate.GetBundleLoader("No");
            Assert.Null(none.LoadPrefab("hero"));
            Assert.Null(none.LoadBundle("No/main"));
        }

        [Fact]
        public void LuaLoaderReadsHotfixFilesAndGivesNullForAMissingOne()
        {
            Files.Setup();
            // The Lua loader reads a path relative to the hotfix folder, and a path with no file
            // gives null.
            Files.Write(Path.Combine(AppConst.HotfixResDir, "LuaCode/Test/Hello"), Encoding.UTF8.GetBytes("return 1"));
            Assert.Equal("return 1", Encoding.UTF8.GetString(LoaderLocate.LuaLoader.LoadBytes("LuaCode/Test/Hello")));
            Assert.Null(LoaderLocate.LuaLoader.LoadBytes("LuaCode/Test/None"));
        }

        [Fact]
        public void SandboxListAddsPersistsAndRoutesPaths()
        {
            Files.Setup();
            var sandbox = LoaderLocate.GetSandbox("Sb");
            sandbox.Add("ui/a");
            // The repeated ui/a and the empty string are not stored: the file lists each path
            // once, in the order added, each followed by a newline.
            sandbox.Add(new List<string> { "ui/b", "ui/a", "" });
            Assert.Equal("ui/a\nui/b\n", File.ReadAllText(Path.Combine(AppConst.SandboxFile, "Sb")));
            // A new SandboxData that reads the same module name shows the list was persisted to
            // disk, not only kept in memory.
            ISandbox reread = new SandboxData();
            reread.InitData("Sb");
            Assert.True(reread.Exists("ui/b") && !reread.Exists("ui/c"));
            // A listed path resolves into the hotfix folder, and an unlisted one into the built-in
            // folder.
            Assert.Equal(Path.Combine(AppConst.HotfixResDir, "ui/a"), sandbox.FullPath("ui/a"));
            Assert.Equal(Path.Combine(AppConst.InlayResDir, "ui/c"), sandbox.FullPath("ui/c"));
        }

        [Fact]
        public void AnAtlasRequestIsAnsweredFromTheBoundLoader()
        {
            Files.Setup();
            // The spriteatlas entry holds sprite names one per line, star and moon.
            var loader = Files.Module("At", "{\"icons\":\"At/icons\"}", "{}", new[] { "At/icons", "icons.spriteatlas", "star\nmoon" });
            // A fresh loader: one that an earlier test set and inited was unsubscribed by that test's quit.
            LoaderLocate.AtlasLoader = new SpriteAtlasLoader();
            LoaderLocate.AtlasLoader.Init();
            LoaderLocate.AtlasLoader.SetLoader(loader);
            SpriteAtlas atlas = null;
            // The assertion that follows expects the callback to have run before RequestAtlas
            // returns.
            SpriteAtlasManager.RequestAtlas("icons", a => atlas = a);
            Assert.Equal("star", atlas.GetSprite("star").name);
            Assert.Null(atlas.GetSprite("sun"));
        }

        [Fact]
        public void ADependencyStaysLoadedWhileASecondHostUsesIt()
        {
            Files.Setup();
            // Sh/a and Sh/b both list Sh/dep, so unloading a alone must leave the font loaded
            // until b is also unloaded.
            var loader = Files.Module("Sh", "{\"a\":\"Sh/a\",\"b\":\"Sh/b\",\"font\":\"Sh/dep\"}", "{\"Sh/a\":[\"Sh/dep\"],\"Sh/b\":[\"Sh/dep\"]}",
                new[] { "Sh/a", "a.prefab", "" }, new[] { "Sh/b", "b.prefab", "" }, new[] { "Sh/dep", "font.mat", "" });
            loader.LoadPrefab("a");
            var b = loader.LoadPrefab("b");
            var font = loader.LoadObject("font");
            loader.UnloadAsset("a");
            Assert.True(font != null && b != null);
            loader.UnloadAsset("b");
            Assert.True(font == null);
        }
    }
}
