using UnityEngine;


namespace XPEngine.Sound {
	/// <summary>
	/// 音频播放器
	/// </summary>
	public interface IAudioPlayer {

		/// <summary>
		/// 全局音效大小
		/// </summary>
		float Volume { get; set; }
		
		
		/// <summary>
		/// 播放音效使用（将以2d形式播放音效，不会区分方向）
		/// </summary>
		/// <param name="name">音效名称/相对路径</param>
		void Play2DAudio(string name);
		
		
		/// <summary>
		/// 播放音效使用（将以3d形式播放音效，会检测玩家方向播放）
		/// </summary>
		/// <param name="name">音效名称/相对路径</param>
		/// <param name="fileClipPlayPosition">音效播放位置</param>
		void Play3DAudio(string name, Vector3 fileClipPlayPosition);


		/// <summary>
		/// 播放长音效
		/// </summary>
		/// <param name="name">音效名称/相对路径</param>
		/// <param name="playPosition">从什么文件位置（秒）（使用负数将使用默认行为）</param>
		/// <param name="isLoop">是否循环</param>
		void PlayLongAudio(string name, int playPosition = -1, bool isLoop = false);
		
		/// <summary>
		/// 停止长音效
		/// </summary>
		/// <param name="faderTime">淡出时间</param>
		void StopLongAudio(int faderTime);
		
		
		/// <summary>
		/// 停止所有长音效
		/// </summary>
		void StopAllLongAudio();
		
		
	}
}
