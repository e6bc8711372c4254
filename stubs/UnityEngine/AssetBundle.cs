// Stand-in for UnityEngine.AssetBundle: a zip archive whose entries are the bundle's assets, by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine.U2D;

namespace UnityEngine
{
    /// <summary>
    /// An entry's extension gives its asset type: .prefab a GameObject, .png/.jpg a Texture2D (also
    /// loadable as a Sprite), .mat a Material, .spriteatlas a SpriteAtlas listing its sprites' names one a
    /// line, .wav an AudioClip of the length its header gives, anything else a TextAsset with the entry's
    /// bytes. Only text holds content; the rest are blank placeholders named after the entry.
    /// </summary>
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>One object per entry and type, so that loading it again gives the same object until it is destroyed, as in Unity.</summary>
        private readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        private AssetBundle(Stream stream)
        {
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read))
            {
                foreach (var entry in zip.Entries)
                {
                    if (entry.Name.Length == 0) continue;
                    using (var input = entry.Open())
                    using (var bytes = new MemoryStream())
                    {
                        input.CopyTo(bytes);
                        entries[entry.FullName] = bytes.ToArray();
                    }
                }
            }
        }

        /// <summary>Null, with an error logged, when the file is missing or no archive.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return Load(File.OpenRead(path), path);
        }

        public static AssetBundle LoadFromMemory(byte[] binary) => Load(new MemoryStream(binary), "memory");

        private static AssetBundle Load(Stream stream, string source)
        {
            try
            {
                return new AssetBundle(stream) { name = Path.GetFileName(source) };
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle '" + source + "'.");
                return null;
            }
            finally
            {
                stream.Dispose();
            }
        }

        /// <summary>The asset named by its entry's path or file name, with or without extension.</summary>
        public Object LoadAsset(string name) => LoadAsset<Object>(name);

        public T LoadAsset<T>(string name) where T : Object
        {
            foreach (var entry in entries.Keys)
            {
                if (Matches(entry, name)) return (T)Load(entry, typeof(T));
            }
            return null;
        }

        public Object[] LoadAllAssets()
        {
            var assets = new List<Object>();
            foreach (var entry in entries.Keys) assets.Add(Load(entry, typeof(Object)));
            return assets.ToArray();
        }

        /// <summary>Releases the archive; with true, the objects loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (var asset in loaded.Values) DestroyImmediate(asset, true);
            }
            entries.Clear();
            loaded.Clear();
            DestroyNow();
        }

        private static bool Matches(string entry, string name)
        {
            return string.Equals(entry, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.ChangeExtension(entry, null), name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetFileNameWithoutExtension(entry), name, StringComparison.OrdinalIgnoreCase);
        }

        private static Type KindOf(string entry)
        {
            switch (Path.GetExtension(entry).ToLowerInvariant())
            {
                case ".prefab": return typeof(GameObject);
                case ".png": case ".jpg": return typeof(Texture2D);
                case ".mat": return typeof(Material);
                case ".spriteatlas": return typeof(SpriteAtlas);
                case ".wav": return typeof(AudioClip);
                default: return typeof(TextAsset);
            }
        }

        /// <summary>The entry as the asked type, or null when it is not of that type.</summary>
        private Object Load(string entry, Type type)
        {
            var kind = KindOf(entry);
            if (type == typeof(Sprite) && kind == typeof(Texture2D)) kind = typeof(Sprite);
            if (!type.IsAssignableFrom(kind)) return null;
            if (loaded.TryGetValue((entry, kind), out var asset) && asset != null) return asset;
            var name = Path.GetFileNameWithoutExtension(entry);
            var bytes = entries[entry];
            if (kind == typeof(TextAsset)) asset = new TextAsset(bytes);
            else if (kind == typeof(Material)) asset = new Material(name);
            else if (kind == typeof(AudioClip)) asset = new AudioClip(bytes);
            else if (kind == typeof(SpriteAtlas)) asset = new SpriteAtlas(new TextAsset(bytes).text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
            else if (kind == typeof(GameObject))
            {
                // A prefab is an asset, not part of the scene.
                var prefab = new GameObject(name);
                Engine.gameObjects.Remove(prefab);
                asset = prefab;
            }
            else asset = (Object)Activator.CreateInstance(kind);
            asset.name = name;
            loaded[(entry, kind)] = asset;
            return asset;
        }
    }
}
