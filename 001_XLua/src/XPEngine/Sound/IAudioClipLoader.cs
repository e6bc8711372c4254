using UnityEngine;


namespace XPEngine.Sound {
	/// <summary>
	/// 音频资源加载器
	/// </summary>
	public interface IAudioClipLoader {
		
		/// <summary>
		/// 加载音频资源
		/// </summary>
		/// <param name="clipName">音频名称</param>
		/// <returns>返回加载结果（注意：如果返回为空，则说明加载失败（播放器会识别有无音频资源））</returns>
		AudioClip LoadAudioClip(string clipName);
		
		
		/// <summary>
		/// 卸载音频资源
		/// </summary>
		/// <param name="clipName">音频名称</param>
		void UnloadAudioClip(string clipName);
		
		
	}
	
}
