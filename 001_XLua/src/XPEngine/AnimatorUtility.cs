using UnityEngine;

namespace XPEngine
{
    /// <summary>
    /// 动画播放工具: plays an Animator's states by clip name and tells whether one is still playing.
    /// </summary>
    public class AnimatorUtility
    {
        private Animator animator;

        public AnimatorUtility(Animator pAnimator)
        {
            animator = pAnimator;
        }

        /// <summary>
        /// Plays the clip's state from its first frame at normal speed.
        /// </summary>
        public void PlayClip(string pClipName)
        {
            animator.speed = 1f;
            animator.Play(pClipName, 0, 0f);
        }

        /// <summary>
        /// Holds the current clip on its present frame until the next PlayClip.
        /// </summary>
        public void StopClip()
        {
            animator.speed = 0f;
        }

        /// <summary>
        /// The clip's length in seconds, or 0 when the controller has no clip of that name.
        /// </summary>
        public float GetPlayClipLength(string pClipName)
        {
            if (animator.runtimeAnimatorController == null)
                return 0f;
            foreach (AnimationClip clip in animator.runtimeAnimatorController.animationClips)
            {
                if (clip.name == pClipName)
                    return clip.length;
            }
            return 0f;
        }

        public bool IsPlayingClip(string pClipName)
        {
            return IsPlayingClip(pClipName, false);
        }

        /// <summary>
        /// True while the clip's state is current and the clip has not run out; a looping clip plays on,
        /// unless pIsOnce counts its first pass only.
        /// </summary>
        public bool IsPlayingClip(string pClipName, bool pIsOnce)
        {
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            if (!info.IsName(pClipName))
                return false;
            return (info.loop && !pIsOnce) || info.normalizedTime < 1f;
        }
    }
}
