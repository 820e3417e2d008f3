/*
 * Wizard idle: a player in min range leads to WizardPlayerDetectedState at once, even mid-pause.
 * Otherwise, when the random idle time runs out, the wizard walks again in WizardMoveState.
 */
using UnityEngine;

public class WizardIdleState : IdleState
{
    private Wizard wizard;

    public WizardIdleState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_IdleState idleState, Wizard wizard) : base(entity, stateMachine, animBoolName, idleState)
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
        else if (isIdleTimeOver)
        {
            stateMachine.ChangeState(wizard.WizardMoveState);
        }
    }
}
