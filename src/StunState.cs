/*
 * Knocks the entity back away from the last hit; once on the ground after stunKnockbackTime it
 * stops, and isStunTimeOver rises after stunTime. Exit restores the stun resistance.
 */
using UnityEngine;

public class StunState : State
{
    protected Data_StunState stunState;
    protected bool isStunTimeOver;
    protected bool isGrounded;
    protected bool isMovementStopped;
    protected bool isPlayerInMinRange;

    public StunState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_StunState stunState) : base(entity, stateMachine, animBoolName)
    {
        this.stunState = stunState;
    }

    public override void DoChecks()
    {
        base.DoChecks();
        isGrounded = entity.CheckGround();
        isPlayerInMinRange = entity.CheckPlayerInMinRange();
    }

    public override void Enter()
    {
        base.Enter();
        isStunTimeOver = false;
        isMovementStopped = false;
        // The knockback direction is LastDamageDirection, not the facing, so the body is pushed
        // away from where the last hit came from.
        entity.SetVelocity(stunState.stunKnockbackSpeed, stunState.stunKnockBackAngle, entity.LastDamageDirection);
    }

    public override void Exit()
    {
        base.Exit();
        // This runs on every exit from the stun, whichever state follows.
        entity.ResetStunResistance();
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        // The two timers run independently. For example, with stunTime 1 and stunKnockbackTime
        // 0.2, movement stops at the first grounded update after 0.2 seconds and the stun ends at
        // 1 second.
        if (Time.time >= StartTime + stunState.stunTime)
        {
            isStunTimeOver = true;
        }

        // If the body is still airborne after stunKnockbackTime, it keeps its velocity until it
        // lands. isMovementStopped limits the stop to once, so velocity set later is left alone.
        if (isGrounded && Time.time >= StartTime + stunState.stunKnockbackTime && !isMovementStopped)
        {
            isMovementStopped = true;
            entity.SetVelocity(0f);
        }
    }
}
