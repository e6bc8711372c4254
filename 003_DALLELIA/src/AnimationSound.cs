/*
 * Plays 2D sounds named by animation events through SoundLocate's audio player, either one given
 * name or one picked at random from a list.
 */
using UnityEngine;
using XPEngine.Sound;

namespace DALLELIA
{
    public class AnimationSound : MonoBehaviour
    {
        public void PlaySound2D(string soundName)
        {
            if (string.IsNullOrEmpty(soundName))
            {
                return;
            }

            SoundLocate.AudioPlayer.Play2DAudio(soundName);
        }

        public void PlayRandomSounds2D(string soundNames)
        {
            var names = soundNames.Split(new char[] { '|', ',' });

            if (names.Length <= 0)
                return;

            // The int overload of Random.Range excludes its upper bound, so "a|b,c" picks an index
            // from 0 to 2.
            var index = Random.Range(0, names.Length);
            PlaySound2D(names[index]);
        }
    }
}
