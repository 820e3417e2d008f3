/*
 * Decides where a charging wizard goes next from flags kept by the base charge state. It goes to
 * melee when close enough to act and to searching on a wall or a missing ledge. Once the charge
 * time runs out, it returns to detection if the player is near, or searches if not.
 */
using UnityEngine;

public class WizardChargeState : ChargeState
{
    private Wizard wizard;

    public WizardChargeState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_ChargeState chargeState, Wizard wizard) : base(entity, stateMachine, animBoolName, chargeState)
    {
        this.wizard = wizard;
    }

    public override void DoChecks()
    {
        base.DoChecks();
    }

    public override void Enter()
    {
        base.Enter();
    }

    public override void Exit()
    {
        base.Exit();
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        // First match wins, so a player in close range is attacked even at a wall or when the charge ends.
        if(perfomeCloseRangeAction)
        {
            stateMachine.ChangeState(wizard.WizardMeleeAttackState);
        }
        else if (isDetectingWall || !isDetectingLedge)
        {
            stateMachine.ChangeState(wizard.WizardLookForPlayerState);
        }
        else if(isChargeTimeOver)
        {
            if(isPlayerMinRange)
            {
                stateMachine.ChangeState(wizard.WizardPlayerDetectedState);
            }else
            {
                stateMachine.ChangeState(wizard.WizardLookForPlayerState);
            }
        }
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();
    }
}
