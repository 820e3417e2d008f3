/*
 * Archer walk: a player in min range switches to ArcherPlayerDetectedState. Otherwise, a wall
 * ahead or no ledge below marks ArcherIdleState to flip on exit and then enters it, so the archer
 * turns round after its pause.
 */
using UnityEngine;

public class ArcherMoveState : MoveState
{
    private Archer archer;

    public ArcherMoveState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_MoveState moveState, Archer archer) : base(entity, stateMachine, animBoolName, moveState)
    {
        this.archer = archer;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isPlayerInMinRange)
        {
            stateMachine.ChangeState(archer.ArcherPlayerDetectedState);
        }
        else if (isDetectingWall || !isDetectingLedge)
        {
            archer.ArcherIdleState.SetFlipAfterIdle(true);
            stateMachine.ChangeState(archer.ArcherIdleState);
        }
    }
}
