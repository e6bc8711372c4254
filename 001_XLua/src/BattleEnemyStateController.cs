/*
 * Runs an enemy's state machine with one state object per EnemyState, all built in the
 * constructor. SwitchState calls the old state's end hook and then the new one's enter hook, and
 * StateUpdate forwards to the current state.
 */
using System.Collections.Generic;
using UnityEngine;
using XPEngine;
using Sim;

public enum EnemyState
{
    none = 0,
    idle,
    run,
    attack,

    _MAX
}

public class BattleEnemyStateController
{

    Animator animator;

    Dictionary<EnemyState, BattleEnemyState> dicEnemyState = new Dictionary<EnemyState, BattleEnemyState>();


    /// <summary>
    /// Assigning this directly skips the end and enter hooks. none is not a dictionary key, so
    /// curStateInstance throws KeyNotFoundException while the state is none.
    /// </summary>
    public EnemyState curState { get; set; }
    public BattleEnemyState curStateInstance { get { return dicEnemyState[curState]; } }

    public BattleEnemyStateController(EnemyPositive owner, Animator animator)
    {
        dicEnemyState.Add(EnemyState.idle, new BattleEnemyStateIdle(owner, this, animator));
        dicEnemyState.Add(EnemyState.run, new BattleEnemyStateRun(owner, this, animator));
        dicEnemyState.Add(EnemyState.attack, new BattleEnemyStateAttack(owner, this, animator));

        this.animator = animator;
    }

    public void SwitchState(EnemyState state)
    {
        // Switching to the current state is ignored, so a state is never re-entered without first
        // ending.
        if (curState == state)
            return;
        if (curState != EnemyState.none)
            dicEnemyState[curState].OnStateEnd();
        curState = state;
        if (state != EnemyState.none)
            dicEnemyState[curState].OnStateEnter();
    }

    public void StateUpdate()
    {
        if (curState != EnemyState.none)
            dicEnemyState[curState].OnStateUpdate();
    }


}
