/*
 * Jumps the entity back, against its facing, at dodgeSpeed along dodgeAngle; isDodgeOver rises
 * after dodgeTime once it is on the ground.
 */
using UnityEngine;

public class DodgeState : State
{
    protected Data_DodgeState dodgeState;
    protected bool isDodgeOver;
    protected bool isGrounded;
    protected bool isPlayerInMaxRange;

    public DodgeState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_DodgeState dodgeState) : base(entity, stateMachine, animBoolName)
    {
        this.dodgeState = dodgeState;
    }

    public override void DoChecks()
    {
        base.DoChecks();
        isGrounded = entity.CheckGround();
        isPlayerInMaxRange = entity.CheckPlayerInMaxRange();
    }

    public override void Enter()
    {
        base.Enter();
        isDodgeOver = false;
        entity.SetVelocity(dodgeState.dodgeSpeed, dodgeState.dodgeAngle, -entity.FacingDirection);
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (Time.time >= StartTime + dodgeState.dodgeTime && isGrounded)
        {
            isDodgeOver = true;
        }
    }
}
