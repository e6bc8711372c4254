// Stand-in for UnityEngine.Material: a bag of named properties; no shader runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();

        /// <summary>A blank material of that name, as the stand-in's assets give.</summary>
        internal Material(string name) => this.name = name;

        public Material(Shader shader) => name = shader.name;

        public Material(Material source)
        {
            name = source.name;
            properties = new Dictionary<string, object>(source.properties);
        }

        /// <summary>True once the property has been set (there is no shader to declare it).</summary>
        public bool HasProperty(string name) => properties.ContainsKey(name);

        public Texture GetTexture(string name) => properties.TryGetValue(name, out var v) ? v as Texture : null;

        public void SetTexture(string name, Texture value) => properties[name] = value;

        public Color GetColor(string name) => properties.TryGetValue(name, out var v) && v is Color c ? c : default;

        public void SetColor(string name, Color value) => properties[name] = value;

        public float GetFloat(string name) => properties.TryGetValue(name, out var v) && v is float f ? f : 0;

        public void SetFloat(string name, float value) => properties[name] = value;

        public void SetVector(string name, Vector4 value) => properties[name] = value;

        internal override Object CloneObject() => new Material(this);
    }
}
