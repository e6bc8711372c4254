using System;
using DG.Tweening;
using UnityEngine;


namespace XPEngine.Sound {
	/// <summary>
	/// 音乐播放器
	/// </summary>
	public interface IMusicPlayer {
		
		/// <summary>
		/// 全局音乐大小
		/// </summary>
		float Volume { get; set; }
		
		
		/// <summary>
		/// 当前播放音乐名
		/// </summary>
		string MusicPlayingName { get; }
		
		
		/// <summary>
		/// 音乐播放结束回调
		/// </summary>
		Action<string> ActionCallBack { get; set; }
		
		
		/// <summary>
		/// 是否循环播放背景音乐
		/// </summary>
		bool Loop { get; set; }
		
		
		/// <summary>
		/// 播放背景音乐
		/// </summary>
		/// <param name="name">相对路径，如果为null将跳过播放环节（也可用于淡出当前播放背景音乐）</param>
		/// <param name="volume">自定义音效大小（使用0将使用默认行为）</param>
		/// <param name="playPosition">从什么文件位置（秒）</param>
		void PlayMusic(string name, float volume = 0f, float playPosition = 0f);
		
		
		/// <summary>
		/// 停止播放音乐
		/// </summary>
		/// <param name="faderTime">停止淡出时间（使用0立即停止）</param>
		void StopMusic(float faderTime = 0f);


		/// <summary>
		/// 暂停播放音乐
		/// </summary>
		/// <param name="faderTime">暂停淡出时间（使用0立即暂停）</param>
		void PauseMusic(float faderTime = 0f);
		

		/// <summary>
		/// 继续播放音乐
		/// </summary>
		/// <param name="faderTime">继续淡入时间</param>
		void ResumeMusic(float faderTime = 0f);


	}
}
