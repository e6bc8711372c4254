// Stand-in for UnityEngine.AudioSource: holds its settings and plays no sound; it is playing from Play until its clip's length has passed on the frame clock (for good when looping), and Pause holds its place.
namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Linear,
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public float spatialBlend;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public AudioRolloffMode rolloffMode;

        private bool playing, paused;

        /// <summary>The position in seconds at Time.time == since.</summary>
        private float offset, since;

        /// <summary>The play position in seconds; set it before Play to start there.</summary>
        public float time
        {
            get => playing && !paused ? offset + Time.time - since : offset;
            set
            {
                offset = value;
                since = Time.time;
            }
        }

        public bool isPlaying => playing && !paused && clip != null && (loop || time < clip.length);

        public void Play()
        {
            playing = true;
            paused = false;
            since = Time.time;
        }

        public void Stop()
        {
            playing = paused = false;
            offset = 0f;
        }

        public void Pause()
        {
            offset = time;
            paused = true;
        }

        public void UnPause()
        {
            paused = false;
            since = Time.time;
        }
    }
}
