using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;
using LanreRa;
using UnityEngine;
using XPEngine;
using Xunit;

namespace Game.Tests.Part002
{
    /// <summary>The engine's folders under a temp folder of this test process, removed at its exit; bundles are zips of texts.</summary>
    static class Files
    {
        static readonly string root = Path.Combine(Path.GetTempPath(), "Game.Tests.Part002." + Environment.ProcessId);

        static Files()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                try { Directory.Delete(root, true); } catch (IOException) { }
            };
        }

        public static void Setup()
        {
            Engine.Reset();
            Application.persistentDataPath = Path.Combine(root, "Persistent");
            Application.streamingAssetsPath = Path.Combine(root, "StreamingAssets");
            Directory.CreateDirectory(AppConst.HotfixResDir);
        }

        public static void Write(string path, byte[] bytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }

        /// <summary>A zip of the entries, given as name, text, name, text...</summary>
        public static byte[] Zip(params string[] entries)
        {
            var bytes = new MemoryStream();
            using (var zip = new ZipArchive(bytes, ZipArchiveMode.Create))
            {
                for (int i = 0; i < entries.Length; i += 2)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(entries[i]).Open())) writer.Write(entries[i + 1]);
                }
            }
            return bytes.ToArray();
        }

        /// <summary>A bundle in the hotfix folder, listed in its module's sandbox.</summary>
        public static void Bundle(string bundlePath, params string[] entries)
        {
            LoaderLocate.GetSandbox(bundlePath.Split('/')[0]).Add(bundlePath);
            Write(Path.Combine(AppConst.HotfixResDir, bundlePath), Zip(entries));
        }

        /// <summary>A module's two index bundles (mapping and dependency JSON), its bundles, and its loader.</summary>
        public static IBundleLoader Module(string module, string mapping, string dependencies, params string[][] bundles)
        {
            Bundle(module + "/" + module + "Mapping", module + "Mapping.json", mapping);
            Bundle(module + "/" + module, module + ".json", dependencies);
            foreach (var bundle in bundles) Bundle(bundle[0], bundle[1..]);
            return LoaderLocate.GetBundleLoader(module);
        }

        /// <summary>Runs frames until done, for 10 seconds at most.</summary>
        public static void RunUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed.TotalSeconds < 10, "timed out");
                Frames(1);
            }
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Engine.Tick(0.02f);
                Thread.Sleep(5);
            }
        }
    }
}
