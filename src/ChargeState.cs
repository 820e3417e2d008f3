/*
 * Base charge state. Enter launches the entity at chargeSpeed in its facing direction and clears
 * the timer flag. LogicUpdate marks the charge as over after chargeTime. DoChecks refreshes the
 * sensor flags that subclasses read to choose the next state.
 */
using UnityEngine;
public class ChargeState : State
{
    protected Data_ChargeState chargeState;
    protected bool isPlayerMinRange;
    protected bool isDetectingLedge;
    protected bool isDetectingWall;
    protected bool isChargeTimeOver;
    protected bool perfomeCloseRangeAction;

    public ChargeState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_ChargeState chargeState) : base(entity, stateMachine, animBoolName)
    {
        this.chargeState = chargeState;
    }

    public override void DoChecks()
    {
        base.DoChecks();
        isPlayerMinRange = entity.CheckPlayerInMinRange();
        isDetectingLedge = entity.CheckLedge();
        isDetectingWall = entity.CheckWall();
        perfomeCloseRangeAction = entity.CheckIfPlayerInRangeAction();
    }

    public override void Enter()
    {
        base.Enter();
        // Cleared on every entry, so a repeated charge gets a full chargeTime again.
        isChargeTimeOver = false;
        // Velocity is set once here; this class does not reapply it each frame.
        entity.SetVelocity(chargeState.chargeSpeed);

    }

    public override void Exit()
    {
        base.Exit();
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        // StartTime comes from State. With StartTime 4 and chargeTime 2, the flag turns true from
        // 6 s on and stays true until the next Enter.
        if(Time.time >= StartTime + chargeState.chargeTime)
        {
            isChargeTimeOver = true;
        }

        
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();
    }
}
