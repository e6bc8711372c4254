/*
 * Builds a bundle module named Sound once and checks the audio and music players reached through
 * SoundLocate. The module holds two prefabs given an AudioSource with a silent 2 s clip, plus a 6
 * s music clip. Setup rebinds the loader module and player types on every call, so tests in other
 * classes can use it too. Ticks are chosen to land just before or after a clip ends or a fade
 * finishes.
 */
using System;
using System.IO;
using System.Text;
using DALLELIA;
using Game.Tests.Part002;
using LanreRa;
using UnityEngine;
using XPEngine;
using XPEngine.Sound;
using Xunit;

namespace Game.Tests.Part001
{
    /// <summary>The players through SoundLocate, bound as the start binds them, over the bundle module "Sound".</summary>
    public class SoundTests
    {
        /// <summary>
        /// Static, so the module and its prefabs are built only on the first Setup.
        /// </summary>
        static IBundleLoader loader;

        internal static void Setup()
        {
            Files.Setup();
            if (loader == null)
            {
                loader = Files.Module("Sound", "{\"Click\":\"Sound/sfx\",\"Loop\":\"Sound/sfx\",\"Clip\":\"Sound/sfx\",\"Bgm\":\"Sound/bgm\"}", "{}",
                    new[] { "Sound/sfx", "Click.prefab", "", "Loop.prefab", "", "Clip.wav", Wav(2) }, new[] { "Sound/bgm", "Bgm.wav", Wav(6) });
                // The prefabs' AudioSource and clip are art, given here.
                foreach (var name in new[] { "Click", "Loop" }) loader.LoadPrefab(name).AddComponent<AudioSource>().clip = loader.LoadSync<AudioClip>("Clip");
            }
            LoaderLocate.SetBundleLoaderModule("Sound");
            DependencyResolver.Bind<IAudioPlayer, AudioPlayer>();
            DependencyResolver.Bind<IMusicPlayer, MusicPlayer>();
        }

        /// <summary>A silent WAV, 8 bytes a second: every byte stays below 0x80, so the text zip keeps it.</summary>
        static string Wav(int seconds)
        {
            // A PCM header for one channel at 8 samples of 8 bits a second, so the data size is 8
            // × seconds. Wav(2) has 16 data bytes and a RIFF size of 36 + 16 = 52.
            var wav = new MemoryStream();
            var w = new BinaryWriter(wav);
            w.Write("RIFF"u8); w.Write(36 + 8 * seconds); w.Write("WAVEfmt "u8); w.Write(16); w.Write((short)1); w.Write((short)1);
            w.Write(8); w.Write(8); w.Write((short)1); w.Write((short)8); w.Write("data"u8); w.Write(8 * seconds); w.Write(new byte[8 * seconds]);
            return Encoding.ASCII.GetString(wav.ToArray());
        }

        /// <summary>
        /// Null when no object of that name exists.
        /// </summary>
        static AudioSource Source(string name) => GameObject.Find(name)?.GetComponent<AudioSource>();

        [Fact]
        public void OneShotsPlayAtThePlayersVolumeAndGoWhenTheirClipHasPlayed()
        {
            Setup();
            var player = SoundLocate.AudioPlayer;
            player.Volume = 0.5f;
            player.Play2DAudio("Click");
            var source = Source("Click");
            Assert.True(source.isPlaying && source.volume == 0.5f && source.spatialBlend == 0);
            // The clip lasts 2 s, so it is still playing at 1.9 and gone, with its object, at 2.1.
            Engine.Tick(1.9f);
            Assert.True(source.isPlaying);
            Engine.Tick(0.2f);
            Assert.True(source == null && Source("Click") == null);

            player.Play3DAudio("Click", new Vector3(5, 0, 3));
            source = Source("Click");
            Assert.True(source.isPlaying && source.spatialBlend == 1 && source.maxDistance == 20);
            Assert.Equal(new Vector3(5, 0, 3), source.transform.position);

            // The failure is written to standard error, which is captured here and restored even
            // if the call throws.
            var errors = new StringWriter();
            var stderr = Console.Error;
            Console.SetError(errors);
            try { player.Play2DAudio("Missing"); }
            finally { Console.SetError(stderr); }
            Assert.Contains("音效播放失败：Missing", errors.ToString());
        }

        [Fact]
        public void LongSoundsAreFoundByTheirIdToSetTheirVolumeAndStop()
        {
            Setup();
            var player = (AudioPlayer)SoundLocate.AudioPlayer;
            player.PlayLongAudio("Loop", 1, true);
            player.PlayLongAudio("Click", 2, true);
            AudioSource loop = Source("Loop"), click = Source("Click");
            // Only id 1 gets the new volume.
            player.SetLongAudioVolume(1, 0.3f);
            Engine.Tick(5f);
            Assert.True(loop.isPlaying && click.isPlaying && loop.volume == 0.3f && click.volume != 0.3f);
            // Playing id 2 again replaces its sound.
            player.PlayLongAudio("Click", 2, true);
            Engine.Tick(0);
            Assert.True(click == null);
            click = Source("Click");
            player.StopLongAudio(1);
            Assert.True(!loop.isPlaying && click.isPlaying);
            player.StopAllLongAudio();
            Assert.False(click.isPlaying);
        }

        [Fact]
        public void AnimationSoundsReachThePlayerThroughSoundLocate()
        {
            Setup();
            var sound = new GameObject("Hero").AddComponent<AnimationSound>();
            sound.PlaySound2D("");
            Assert.Null(Source("Click"));
            // The empty name played nothing. Every option here is Click, so whichever one is
            // picked creates the Click source.
            sound.PlayRandomSounds2D("Click|Click,Click");
            Assert.True(Source("Click").isPlaying);
        }

        [Fact]
        public void MusicPausesResumesEndsWithItsCallbackLoopsAndStopsWithAFade()
        {
            Setup();
            var music = SoundLocate.MusicPlayer;
            string ended = null;
            music.ActionCallBack = name => ended = name;
            music.PlayMusic("Bgm", 0.8f, 2f);
            var source = Source("MusicPlayer");
            Assert.True(source.isPlaying && source.volume == 0.8f && music.MusicPlayingName == "Bgm");

            music.PauseMusic(1f);
            // Halfway through the 1 s pause fade the volume is between 0 and 0.8; after the fade
            // the music stops without counting as ended.
            Engine.Tick(0.5f);
            Assert.True(source.isPlaying && source.volume > 0 && source.volume < 0.8f);
            Engine.Tick(0.6f);
            Engine.Tick(10f);
            Assert.True(!source.isPlaying && ended == null);
            music.ResumeMusic(1f);
            // Counted from the 2 s given at the start, about 1.1 s played before the pause and 1.1
            // s after resuming. The next 2 s tick therefore passes the 6 s end, and the callback
            // gets the name.
            Engine.Tick(1.1f);
            Assert.True(source.isPlaying && source.volume == 0.8f);
            Engine.Tick(2f);
            Assert.True(!source.isPlaying && ended == "Bgm" && music.MusicPlayingName == null);

            ended = null;
            music.Loop = true;
            music.PlayMusic("Bgm");
            // With Loop set, the 6 s clip is still playing after 10 s, at the player's own volume.
            Engine.Tick(10f);
            Assert.True(source.isPlaying && source.volume == music.Volume);
            music.StopMusic(1f);
            Engine.Tick(0.5f);
            Assert.True(source.isPlaying);
            Engine.Tick(0.6f);
            // A stop fades out over 1 s and does not call the end callback.
            Assert.True(!source.isPlaying && music.MusicPlayingName == null && ended == null);
        }
    }
}
