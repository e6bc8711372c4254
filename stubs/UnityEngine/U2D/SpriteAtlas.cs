// Stand-in for UnityEngine.U2D.SpriteAtlas and SpriteAtlasManager: an atlas is the list of its sprites' names.
using System;
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        private readonly HashSet<string> sprites;

        internal SpriteAtlas(IEnumerable<string> spriteNames) => sprites = new HashSet<string>(spriteNames);

        /// <summary>A blank sprite of that name, or null when the atlas does not hold it.</summary>
        public Sprite GetSprite(string name) => sprites.Contains(name) ? new Sprite { name = name } : null;
    }

    public static class SpriteAtlasManager
    {
        /// <summary>Raised with an atlas's tag when a sprite of a late-bound atlas is needed; the handler answers through the action.</summary>
        public static event Action<string, Action<SpriteAtlas>> atlasRequested;

        /// <summary>Not Unity's: the engine's side, a sprite of the atlas with that tag is about to be shown.</summary>
        public static void RequestAtlas(string tag, Action<SpriteAtlas> action) => atlasRequested?.Invoke(tag, action);
    }
}
