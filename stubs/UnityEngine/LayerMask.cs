// Stand-in for UnityEngine.LayerMask: layer names from the project's settings file ProjectSettings/Layers.txt.
using System;
using System.IO;

namespace UnityEngine
{
    public struct LayerMask
    {
        /// <summary>One name a line; the line number is the layer index (blank lines are unnamed layers).</summary>
        private static string[] names;

        /// <summary>The index of the named layer, or -1 when no layer has that name.</summary>
        public static int NameToLayer(string layerName)
        {
            names ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "Layers.txt"));
            return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
        }
    }
}
