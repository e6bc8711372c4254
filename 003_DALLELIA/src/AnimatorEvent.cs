/*
 * Reports entering and leaving animator states to two static handlers shared by every instance,
 * passing the state's EventName along with the animator, the state info and the layer.
 */
using UnityEngine;

namespace DALLELIA
{
    public class AnimatorEvent : StateMachineBehaviour
    {
        /// <summary>
        /// Assigning a handler replaces any earlier one; while a handler is null, or EventName is
        /// empty, the matching callback does nothing.
        /// </summary>
        public static AnimatorEventEnter EnterHandler = null;
        public static AnimatorEventEnter ExitHandler = null;

        public string EventName = string.Empty;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if( EnterHandler != null )
            {
                if ( string.IsNullOrEmpty( EventName ) == false )
                {
                    EnterHandler( EventName, animator, stateInfo, layerIndex );
                }
            }
        }
        
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if( ExitHandler != null )
            {
                if ( string.IsNullOrEmpty( EventName ) == false )
                {
                    ExitHandler( EventName, animator, stateInfo, layerIndex );
                }
            }
        }
    }
}
