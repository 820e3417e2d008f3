/*
 * Wizard look-around: a player in min range leads to WizardPlayerDetectedState. Otherwise, once
 * isAllTurnTimeDone is set, it goes back to WizardMoveState. The range check is tested first, so
 * it wins.
 */
using UnityEngine;

public class WizardLookForPlayerState : LookForPlayerState
{
    private Wizard wizard;

    public WizardLookForPlayerState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_LookForPlayer lookForPlayerState, Wizard wizard) : base(entity, stateMachine, animBoolName, lookForPlayerState)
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
        else if (isAllTurnTimeDone)
        {
            stateMachine.ChangeState(wizard.WizardMoveState);
        }
    }
}
