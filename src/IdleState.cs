/*
 * Stops the entity for a random time between minIdleTime and maxIdleTime, then raises
 * isIdleTimeOver. When SetFlipAfterIdle(true) was called, the entity turns round on exit.
 */
using UnityEngine;

public class IdleState : State
{
    protected Data_IdleState idleState;
    protected bool flipAfterIdle;
    protected bool isIdleTimeOver;
    protected bool isPlayerInMinRange;
    protected float idleTime;

    public IdleState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_IdleState idleState) : base(entity, stateMachine, animBoolName)
    {
        this.idleState = idleState;
    }

    public override void DoChecks()
    {
        base.DoChecks();
        // DoChecks runs in base Enter and in every PhysicsUpdate, so subclasses read a range
        // result that is at most one physics step old.
        isPlayerInMinRange = entity.CheckPlayerInMinRange();
    }

    public override void Enter()
    {
        base.Enter();
        entity.SetVelocity(0f);
        isIdleTimeOver = false;
        // Float Random.Range returns a value between the two bounds, with both ends possible. For
        // example, 1 and 3 give a pause of 1 to 3 seconds, timed from StartTime.
        idleTime = Random.Range(idleState.minIdleTime, idleState.maxIdleTime);
    }

    public override void Exit()
    {
        base.Exit();
        if (flipAfterIdle)
        {
            // The flip happens in Exit, and FiniteStateMachine.ChangeState calls Exit before the
            // next Enter. The next state therefore already sees the new facing when it starts.
            entity.Flip();
        }
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();
        // Once set, isIdleTimeOver stays true until the next Enter clears it.
        if (Time.time >= StartTime + idleTime)
        {
            isIdleTimeOver = true;
        }
    }

    public void SetFlipAfterIdle(bool flip)
    {
        flipAfterIdle = flip;
    }
}
