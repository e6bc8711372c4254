// Stand-in for UnityEngine.Rendering.Universal.Bloom: the override's intensity and threshold values; no image is processed.
namespace UnityEngine.Rendering.Universal
{
    public class Bloom : VolumeComponent
    {
        public FloatParameter threshold = new FloatParameter(0.9f);

        public FloatParameter intensity = new FloatParameter(0f);
    }
}
