namespace XPEngine.Sound
{
    public static class SoundLocate
    {
        /// <summary>
        /// Resolved from DependencyResolver on first use, then reused.
        /// </summary>
        static IAudioPlayer audioPlayer;
        /// <summary>
        /// Resolved from DependencyResolver on first use, then reused.
        /// </summary>
        static IMusicPlayer musicPlayer;
        /// <summary>
        /// 音效播放器
        /// </summary>
        public static IAudioPlayer AudioPlayer { get { return audioPlayer ?? (audioPlayer = DependencyResolver.GetService<IAudioPlayer>()); } }
        /// <summary>
        /// 音乐播放器
        /// </summary>
        public static IMusicPlayer MusicPlayer { get { return musicPlayer ?? (musicPlayer = DependencyResolver.GetService<IMusicPlayer>()); } }
    }
}
