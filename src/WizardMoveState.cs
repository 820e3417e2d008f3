/*
 * Wizard walk: a player in min range switches to WizardPlayerDetectedState. Otherwise, a wall
 * ahead or no ledge below marks WizardIdleState to flip on exit and enters it, so the wizard turns
 * back after pausing.
 */
using UnityEngine;

public class WizardMoveState : MoveState
{
    private Wizard wizard;

    public WizardMoveState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_MoveState moveState, Wizard wizard) : base(entity, stateMachine, animBoolName, moveState)
    {
        this.wizard = wizard;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isPlayerInMinRange)
        {
            stateMachine.ChangeState(wizard.WizardPlayerDetectedState);
        }
        else if (isDetectingWall || !isDetectingLedge)
        {
            wizard.WizardIdleState.SetFlipAfterIdle(true);
            stateMachine.ChangeState(wizard.WizardIdleState);
        }
    }
}
