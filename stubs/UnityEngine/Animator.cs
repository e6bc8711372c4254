// Stand-in for UnityEngine.Animator: holds its current state and runs the state behaviours on a change; no animation plays.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>Not Unity's: the behaviours on each state, which Unity reads from the controller asset.</summary>
        public readonly Dictionary<string, List<StateMachineBehaviour>> stateBehaviours = new Dictionary<string, List<StateMachineBehaviour>>();

        /// <summary>Not Unity's: the state the base layer is in.</summary>
        public string currentState { get; private set; }

        /// <summary>Leaves the current state (OnStateExit) and enters the named one (OnStateEnter), on layer 0.</summary>
        public void Play(string stateName)
        {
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

    /// <summary>Stand-in for UnityEngine.AnimatorStateInfo, which the code only passes on.</summary>
    public struct AnimatorStateInfo { }

    /// <summary>Stand-in for UnityEngine.StateMachineBehaviour: a script on an Animator state.</summary>
    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
