/*
 * Plays sound prefabs loaded through the bundle loader. Each call instantiates a prefab, keeps it
 * across scene loads, configures its first AudioSource and plays it. One-shot 2D and 3D sounds
 * destroy themselves after their clip length. Long sounds are kept in a dictionary keyed by an
 * integer identity so they can be stopped, replaced or have their volume changed later. The shared
 * mVolume is applied when each sound starts.
 */
using System.Collections.Generic;
using UnityEngine;

namespace XPEngine.Sound
{
    /// <summary> 音效播放器 </summary>
    public class AudioPlayer : IAudioPlayer
    {
        /// <summary> 音量 </summary>
        private float mVolume = Utility.DEFAULT_VOLUME;
        /// <summary> 长音乐字典 </summary>
        private Dictionary<int, AudioSource> mLongAudios = new Dictionary<int, AudioSource>();

        /// <summary> 音量 </summary>
        public float Volume
        {
            get { return mVolume; }
            // Sources already playing keep their volume; only later Play calls pick up the new
            // value.
            set { mVolume = value; }
        }

        /// <summary> 播放2D音效 </summary>
        public void Play2DAudio(string path)
        {
            // A null or non-GameObject load result takes the else branch and only logs an error.
            if (LanreRa.LoaderLocate.BundleLoader.LoadPrefab(path) is GameObject prefab)
            {
                GameObject gameObject = GameObject.Instantiate(prefab);
                GameObject.DontDestroyOnLoad(gameObject);
                gameObject.name = gameObject.name.RemoveTailString();
                gameObject.transform.localPosition = Vector3.zero;
                // Takes the first AudioSource found on the object or its children.
                AudioSource source = gameObject.GetComponentInChildren<AudioSource>();
                source.volume = mVolume;

                source.rolloffMode = AudioRolloffMode.Linear;
                source.playOnAwake = false;
                source.loop = false;
                // spatialBlend 0 makes the sound fully 2D, so position and the rolloff distances
                // don't change what is heard.
                source.spatialBlend = 0;
                source.maxDistance = 100;
                source.minDistance = 0;

                source.Play();
                // Destroy is timed by the clip length in seconds, so a 1.5-second clip removes its
                // object 1.5 seconds after play starts.
                GameObject.Destroy(gameObject, source.clip.length);
            }
            else
            {
                Debug.LogError("音效播放失败：" + path);
            }
        }
        /// <summary> 播放3D音效 </summary>
        public void Play3DAudio(string path, Vector3 position)
        {
            if (LanreRa.LoaderLocate.BundleLoader.LoadPrefab(path) is GameObject prefab)
            {
                GameObject gameObject = GameObject.Instantiate(prefab);
                GameObject.DontDestroyOnLoad(gameObject);
                gameObject.name = gameObject.name.RemoveTailString();
                gameObject.transform.position = position;
                AudioSource source = gameObject.GetComponentInChildren<AudioSource>();
                source.volume = mVolume;

                source.rolloffMode = AudioRolloffMode.Linear;
                source.playOnAwake = false;
                source.loop = false;
                // The sound is fully 3D with linear rolloff from 0 to 20, so it fades with
                // distance from position and is silent from 20 units away.
                source.spatialBlend = 1;
                source.maxDistance = 20;
                source.minDistance = 0;

                source.Play();
                GameObject.Destroy(gameObject, source.clip.length);
            }
            else
            {
                Debug.LogError("音效播放失败：" + path);
            }
        }
        /// <summary> 播放长音效 </summary>
        public void PlayLongAudio(string path, int identity, bool loop = false)
        {
            if (LanreRa.LoaderLocate.BundleLoader.LoadPrefab(path) is GameObject prefab)
            {
                GameObject gameObject = GameObject.Instantiate(prefab);
                // Long sounds are destroyed when they are stopped or replaced by a later call with
                // the same identity.
                GameObject.DontDestroyOnLoad(gameObject);
                gameObject.name = gameObject.name.RemoveTailString();
                gameObject.transform.localPosition = Vector3.zero;
                AudioSource source = gameObject.GetComponentInChildren<AudioSource>();
                source.volume = mVolume;
                source.rolloffMode = AudioRolloffMode.Linear;
                source.playOnAwake = false;
                // Unlike the one-shot sounds, no timed Destroy is scheduled, so even a non-looping
                // source stays in the scene after its clip ends.
                source.loop = loop;
                source.spatialBlend = 0;
                source.maxDistance = 100;
                source.minDistance = 0;

                source.Play();

                // Stored only after loading succeeds, so after a load failure the Stop and volume
                // calls find nothing. A later call with the same identity destroys and replaces this
                // entry.
                if (mLongAudios.TryGetValue(identity, out AudioSource old)) GameObject.Destroy(old.gameObject);
                // The indexer adds or overwrites, so the dictionary holds at most one source per
                // identity: PlayLongAudio("a", 1) followed by PlayLongAudio("b", 1) leaves only
                // "b" under identity 1.
                mLongAudios[identity] = source;
            }
            else
            {
                Debug.LogError("音效播放失败：" + path);
            }
        }
        /// <summary> 停止所有长音乐 </summary>
        public void StopAllLongAudio()
        {
            // Stops and destroys every source and clears the entries.
            mLongAudios.TraversalValue(delegate (AudioSource source)
            {
                // Stop silences the sound at once, since Destroy only takes effect at the end of
                // the frame.
                source.Stop();
                GameObject.Destroy(source.gameObject);
            });
            mLongAudios.Clear();
        }
        /// <summary> 停止长音效 </summary>
        public void StopLongAudio(int identity)
        {
            // Remove with out both takes the source out and returns it; an unknown identity is a
            // no-op.
            if (mLongAudios.Remove(identity, out AudioSource source))
            {
                source.Stop();
                GameObject.Destroy(source.gameObject);
            }
        }
        /// <summary> 设置长音效音量 </summary>
        public void SetLongAudioVolume(int identity, float volume)
        {
            // Changes only this one source and leaves mVolume untouched, so the next sound still
            // starts at the player's Volume.
            if (mLongAudios.TryGetValue(identity, out AudioSource source)) source.volume = volume;
        }
    }
}
