// Stand-in for UnityEngine.Rendering's Volume, VolumeProfile, VolumeComponent and float parameter: they hold the overrides set.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public class Volume : Behaviour
    {
        public VolumeProfile profile;
    }

    public class VolumeProfile : Object
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();

        /// <summary>The profile's first override of the type, if it holds one.</summary>
        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            component = (T)components.Find(c => c is T);
            return component != null;
        }
    }

    public class VolumeComponent : Object { }

    public class FloatParameter
    {
        public float value;

        public FloatParameter(float value) => this.value = value;
    }
}
