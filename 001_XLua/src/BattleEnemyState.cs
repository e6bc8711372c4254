/*
 * Defines an enemy's behaviour states, each driving its owner through the movement and animation
 * objects passed to its constructor. The controller calls OnStateEnter once when switching in,
 * OnStateUpdate on each of its updates, and OnStateEnd when switching out. Idle wanders at walk
 * speed and pauses with the idle animation between moves. Run keeps picking random targets at run
 * speed. Attack closes in on the battle camera's position, then attacks on a fixed cooldown. Timed
 * work runs as coroutines on the owner, so each state that starts one stops it in OnStateEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleEnemyState
{
    protected Sim.EnemyPositive owner;
    protected BattleEnemyStateController controller;
    protected Animator animator;

    public BattleEnemyState(Sim.EnemyPositive owner, BattleEnemyStateController controller, Animator animator)
    {
        this.owner = owner;
        this.controller = controller;
        this.animator = animator;
    }

    public virtual void OnStateEnter()
    { 
    }

    public virtual void OnStateUpdate()
    {
    }

    public virtual void OnStateEnd()
    {
    }
}

public class BattleEnemyStateIdle : BattleEnemyState
{
    bool idleing;
    Coroutine idleCoroutine;
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so the pause is 1 to 4 whole seconds. It is
    /// drawn once per instance, and the controller keeps one instance per state, so the same pause
    /// repeats every cycle.
    /// </summary>
    WaitForSeconds delay = new WaitForSeconds(UnityEngine.Random.Range(1, 5));

    public BattleEnemyStateIdle(Sim.EnemyPositive owner, BattleEnemyStateController controller, Animator animator) : base(owner, controller, animator)
    {
    }

    public override void OnStateEnter()
    {
        RandomMove();
        // Cleared on entry because OnStateEnd stops the timer without clearing the flag, which
        // would otherwise block Idle after re-entry.
        idleing = false;
    }

    public override void OnStateUpdate()
    {
        if (!owner.Moving && !idleing)
        {
            Idle();
        }
    }

    public override void OnStateEnd()
    {
        if (idleCoroutine != null)
        {
            owner.StopCoroutine(idleCoroutine);
        }
    }

    private void RandomMove()
    {
        Vector3 targetPos = Sim.EnemyPositive.GetRandomTar();
        owner.Move(targetPos, owner.WalkSpeed, 0.1f);
    }

    void Idle()
    {
        idleing = true;
        idleCoroutine = owner.StartCoroutine(IdleTimer());
        animator.Play("idle");
    }

    IEnumerator IdleTimer()
    {
        yield return delay;
        // Clearing the flag before moving lets the next update that finds the owner stopped start
        // another pause.
        idleing = false;
        RandomMove();
        idleCoroutine = null;
    }
}

public class BattleEnemyStateRun : BattleEnemyState
{
    public BattleEnemyStateRun(Sim.EnemyPositive owner, BattleEnemyStateController controller, Animator animator) : base(owner, controller, animator)
    {
    }

    public override void OnStateEnter()
    {
        RandomMove();
    }

    public override void OnStateUpdate()
    {
        if (!owner.Moving)
        {
            RandomMove();
        }
    }

    public override void OnStateEnd()
    {
    }

    private void RandomMove()
    {
        Vector3 targetPos = Sim.EnemyPositive.GetRandomTar();
        owner.Move(targetPos, owner.RunSpeed, 0.1f);
    }
}


public class BattleEnemyStateAttack : BattleEnemyState
{
    bool attacking;
    Coroutine attackCoroutine;
    WaitForSeconds delay = new WaitForSeconds(3);  //攻击冷却时间

    public BattleEnemyStateAttack(Sim.EnemyPositive owner, BattleEnemyStateController controller, Animator animator) : base(owner, controller, animator)
    {
        attacking = false;
    }

    public override void OnStateEnter()
    {
        MoveTowardPlayer();
        attacking = false;
    }

    public override void OnStateUpdate()
    {
        if (!owner.Moving && !attacking)
        {
            // Set before starting so the loop starts only once per entry; only OnStateEnter clears
            // it again.
            attacking = true;
            attackCoroutine = owner.StartCoroutine(AttackLoop());
        }
    }

    public override void OnStateEnd()
    {
        //stop attack coroutine
        if (attackCoroutine != null)
        {
            owner.StopCoroutine(attackCoroutine);
            attackCoroutine = null;
        }
    }

    private void MoveTowardPlayer()
    {
        // Targets the battle camera's local position, read once on entry. The third argument here
        // is the attack range, whereas the wander states pass 0.1.
        owner.Move(Sim.BattleCameraCtrl.Instance.transform.localPosition, owner.RunSpeed, owner.AttackRange);
    }

    IEnumerator AttackLoop()
    {
        while (true)
        {
            // Attacks at once, then again after each delay, until OnStateEnd stops the coroutine.
            owner.EnemyAttack();
            yield return delay;
        }
    }
}
