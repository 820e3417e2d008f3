/*
 * Walks the entity at its speed, set once on entry, and refreshes the wall, ledge and player
 * checks that subclasses read.
 */
using UnityEngine;

public class MoveState : State
{
    protected Data_MoveState moveState;
    protected bool isDetectingWall;
    protected bool isDetectingLedge;
    protected bool isPlayerInMinRange;

    public MoveState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_MoveState moveState) : base(entity, stateMachine, animBoolName)
    {
        this.moveState = moveState;
    }

    public override void DoChecks()
    {
        base.DoChecks();
        isDetectingWall = entity.CheckWall();
        isDetectingLedge = entity.CheckLedge();
        isPlayerInMinRange = entity.CheckPlayerInMinRange();
    }

    public override void Enter()
    {
        base.Enter();
        entity.SetVelocity(moveState.speed);
    }
}
