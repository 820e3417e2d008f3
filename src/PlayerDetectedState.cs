/*
 * Stops the entity when the player is seen and refreshes the range, close-action and ledge checks
 * that subclasses use to choose a response. A timer that starts on entry turns on
 * perfomeLongRangeAction once longRangeActionTime has passed. Enter resets the flag, so each new
 * detection waits the full time again.
 */
using UnityEngine;

public class PlayerDetectedState : State
{

    protected Data_PlayerDetected playerDetected;
    protected bool isPlayerMinRange;
    protected bool isPlayerMaxRange;
    protected bool perfomeLongRangeAction;
    protected bool closeRange;
    protected bool isDetectingLedge;
    
    public PlayerDetectedState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_PlayerDetected playerDetected) : base(entity, stateMachine, animBoolName)
    {
        this.playerDetected = playerDetected;
    }

    public override void DoChecks()
    {
        base.DoChecks();

        isPlayerMinRange = entity.CheckPlayerInMinRange();
        isPlayerMaxRange = entity.CheckPlayerInMaxRange();
        closeRange = entity.CheckIfPlayerInRangeAction();
        isDetectingLedge = entity.CheckLedge();
    }

    public override void Enter()
    {
        base.Enter();
        perfomeLongRangeAction = false;
        entity.SetVelocity(0);
    }

    public override void Exit()
    {
        base.Exit();
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        // This is measured from StartTime, so with longRangeActionTime 2, a detection entered at
        // 10 s sets the flag from 12 s on.
        if(Time.time >= StartTime + playerDetected.longRangeActionTime)
        {
            perfomeLongRangeAction = true;
        }
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();
        
        // Min and max range are read again every physics step as well as in DoChecks.
        isPlayerMinRange = entity.CheckPlayerInMinRange();
        isPlayerMaxRange = entity.CheckPlayerInMaxRange();
    }
}
