/*
 * Insect walk: a player in min range switches to Insect_PlayerDetectedState. Otherwise, a wall
 * ahead or no ledge below marks Insect_IdleState to flip on exit and enters it, so the insect
 * turns back after pausing.
 */
using UnityEngine;

public class Insect_MoveState : MoveState
{
    private Insect insect;

    public Insect_MoveState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_MoveState moveState, Insect insect) : base(entity, stateMachine, animBoolName, moveState)
    {
        this.insect = insect;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isPlayerInMinRange)
        {
            stateMachine.ChangeState(insect.Insect_PlayerDetectedState);
        }
        else if (isDetectingWall || !isDetectingLedge)
        {
            insect.Insect_IdleState.SetFlipAfterIdle(true);
            stateMachine.ChangeState(insect.Insect_IdleState);
        }
    }
}
