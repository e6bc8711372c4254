using System;
using DG.Tweening;
using UnityEngine;


namespace XPEngine.Sound {
	/// <summary>
	/// 音乐播放器: one AudioSource; clips come from an IAudioClipLoader, fades are tweens of the volume.
	/// </summary>
	public class MusicPlayer : IMusicPlayer {

		/// <summary>
		/// 淡出时间（秒）: PlayMusic(null) fades the music out over it.
		/// </summary>
		private const float FADER_TIME = 1f;

		private readonly IAudioClipLoader mClipLoader = new AudioClipLoader();
		private readonly AudioSource mSource;
		private float mVolume = Utility.DEFAULT_VOLUME;
		/// <summary>
		/// 当前音乐的音量, which a resume fades back to
		/// </summary>
		private float mPlayVolume;
		private bool mLoop;
		/// <summary>
		/// Set from PauseMusic to ResumeMusic, so that a paused music does not count as ended.
		/// </summary>
		private bool mPaused;
		private Tween mFader;

		public MusicPlayer() {
			GameObject gameObject = new GameObject("MusicPlayer");
			GameObject.DontDestroyOnLoad(gameObject);
			mSource = gameObject.AddComponent<AudioSource>();
			mSource.playOnAwake = false;
			Updater.AddUpdate(CheckEnd);
		}

		/// <summary>
		/// 全局音乐大小: read when a music starts, so a new value leaves the music playing unchanged.
		/// </summary>
		public float Volume {
			get { return mVolume; }
			set { mVolume = value; }
		}

		public string MusicPlayingName { get; private set; }

		public Action<string> ActionCallBack { get; set; }

		public bool Loop {
			get { return mLoop; }
			set {
				mLoop = value;
				mSource.loop = value;
			}
		}

		public void PlayMusic(string name, float volume = 0f, float playPosition = 0f) {
			if (name == null) {
				StopMusic(FADER_TIME);
				return;
			}
			StopNow();
			AudioClip clip = mClipLoader.LoadAudioClip(name);
			if (clip == null) {
				Debug.LogError("音乐播放失败：" + name);
				return;
			}
			mPlayVolume = volume > 0f ? volume : mVolume;
			mSource.clip = clip;
			mSource.loop = mLoop;
			mSource.volume = mPlayVolume;
			mSource.time = playPosition;
			mSource.Play();
			MusicPlayingName = name;
		}

		public void StopMusic(float faderTime = 0f) {
			Fade(0f, faderTime, StopNow);
		}

		public void PauseMusic(float faderTime = 0f) {
			mPaused = true;
			Fade(0f, faderTime, mSource.Pause);
		}

		public void ResumeMusic(float faderTime = 0f) {
			mPaused = false;
			mSource.UnPause();
			Fade(mPlayVolume, faderTime, null);
		}

		/// <summary>
		/// 音量渐变, then onFaded; a new fade replaces the one running.
		/// </summary>
		private void Fade(float volume, float faderTime, TweenCallback onFaded) {
			mFader?.Kill();
			if (faderTime <= 0f) {
				mSource.volume = volume;
				onFaded?.Invoke();
				return;
			}
			mFader = DOTween.To(() => mSource.volume, value => mSource.volume = value, volume, faderTime).OnComplete(onFaded);
		}

		/// <summary>
		/// 立即停止, and unload the clip.
		/// </summary>
		private void StopNow() {
			mFader?.Kill();
			mPaused = false;
			mSource.Stop();
			if (MusicPlayingName != null) {
				mClipLoader.UnloadAudioClip(MusicPlayingName);
			}
			MusicPlayingName = null;
		}

		/// <summary>
		/// 每帧检查: a music that has played to its end stops, and the callback gets its name.
		/// </summary>
		private void CheckEnd() {
			if (MusicPlayingName == null || mPaused || mSource.isPlaying) {
				return;
			}
			string name = MusicPlayingName;
			StopNow();
			ActionCallBack?.Invoke(name);
		}
	}
}
