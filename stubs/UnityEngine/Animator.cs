// Stand-in for UnityEngine.Animator: holds its current state, how far it has run on the frames' time, and its triggers; runs the state behaviours on a change; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>Not Unity's: the behaviours on each state, which Unity reads from the controller asset.</summary>
        public readonly Dictionary<string, List<StateMachineBehaviour>> stateBehaviours = new Dictionary<string, List<StateMachineBehaviour>>();

        /// <summary>Not Unity's: the state the base layer is in.</summary>
        public string currentState { get; private set; }

        /// <summary>The controller asset; a state plays the clip of its own name.</summary>
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        private readonly HashSet<string> triggers = new HashSet<string>();
        private float speedValue = 1f;
        /// <summary>Seconds into the current state at the time <see cref="since"/>.</summary>
        private float stateTime, since;

        public float speed
        {
            get => speedValue;
            set { stateTime = StateTime(); since = Time.time; speedValue = value; }
        }

        private float StateTime() => stateTime + (Time.time - since) * speedValue;

        /// <summary>A trigger reads as true once set (no transition consumes it here).</summary>
        public void SetTrigger(string name) => triggers.Add(name);

        public bool GetBool(string name) => triggers.Contains(name);

        /// <summary>The current state's clip, its length and how many lengths have run (a state without a clip is done).</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimationClip clip = null;
            foreach (var c in runtimeAnimatorController?.animationClips ?? new AnimationClip[0])
            {
                if (c.name == currentState) clip = c;
            }
            float length = clip != null ? clip.length : 0f;
            return new AnimatorStateInfo(currentState, length, clip != null && clip.isLooping, length > 0 ? StateTime() / length : 1f);
        }

        /// <summary>Enters the state (as Play(stateName)) at the normalized time.</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Play(stateName);
            stateTime = normalizedTime * GetCurrentAnimatorStateInfo(0).length;
        }

        /// <summary>Leaves the current state (OnStateExit) and enters the named one (OnStateEnter) from its start, on layer 0.</summary>
        public void Play(string stateName)
        {
            stateTime = 0f;
            since = Time.time;
            if (currentState != null && stateBehaviours.TryGetValue(currentState, out var leaving))
            {
                foreach (var b in leaving) b.OnStateExit(this, new AnimatorStateInfo(), 0);
            }
            currentState = stateName;
            if (stateBehaviours.TryGetValue(stateName, out var entering))
            {
                foreach (var b in entering) b.OnStateEnter(this, new AnimatorStateInfo(), 0);
            }
        }
    }

    /// <summary>Stand-in for UnityEngine.AnimatorStateInfo: the state, its clip's length and loop flag, and the lengths run.</summary>
    public struct AnimatorStateInfo
    {
        private readonly string stateName;
        public readonly float length;
        public readonly bool loop;
        public readonly float normalizedTime;

        internal AnimatorStateInfo(string stateName, float length, bool loop, float normalizedTime)
        {
            this.stateName = stateName;
            this.length = length;
            this.loop = loop;
            this.normalizedTime = normalizedTime;
        }

        public bool IsName(string name) => name == stateName;
    }

    /// <summary>Stand-in for UnityEngine.StateMachineBehaviour: a script on an Animator state.</summary>
    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
