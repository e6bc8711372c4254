using UnityEngine;

namespace DALLELIA
{
    //=====================================================
    //动画解析事件传递
    public delegate void AnimatorEventEnter(string eventName, Animator animator, AnimatorStateInfo stateInfo, int layerIndex);
}
