using LanreRa;
using UnityEngine;

namespace XPEngine.Sound {
	/// <summary>
	/// 音频资源加载器: clips come from the active bundle module, by name.
	/// </summary>
	public class AudioClipLoader : IAudioClipLoader {

		/// <summary>
		/// 加载音频资源 (null when the name is not in the module's mapping)
		/// </summary>
		public AudioClip LoadAudioClip(string clipName) {
			return LoaderLocate.BundleLoader.LoadSync<AudioClip>(clipName);
		}

		/// <summary>
		/// 卸载音频资源
		/// </summary>
		public void UnloadAudioClip(string clipName) {
			LoaderLocate.BundleLoader.UnloadAsset(clipName);
		}
	}
}
