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

        // These are separate ifs, not an else chain, so one update can call ChangeState more than
        // once, in this order.
        if(perfomeCloseRangeAction)
        {
            stateMachine.ChangeState(wizard.WizardMeleeAttackState);
        }
        if (isDetectingWall || !isDetectingLedge)
        {
            stateMachine.ChangeState(wizard.WizardLookForPlayerState);
        }
        if(isChargeTimeOver)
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
