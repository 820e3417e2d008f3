/*
 * Picks the wizard's response to a spotted player by priority. A close-range attack comes first,
 * then a charge once the long-range timer fires, then a search if the player has left max range.
 * Last, when no ledge is ahead, the wizard turns round and moves. If none of these holds, it stays
 * in this state.
 */
using UnityEngine;

public class WizardPlayerDetectedState : PlayerDetectedState
{
    private Wizard wizard;
    
    public WizardPlayerDetectedState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_PlayerDetected playerDetected, Wizard wizard) : base(entity, stateMachine, animBoolName, playerDetected)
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

        if(closeRange)
        {
            stateMachine.ChangeState(wizard.WizardMeleeAttackState);
        } else if(perfomeLongRangeAction)
        {
            stateMachine.ChangeState(wizard.WizardChargeState);
        }else if(!isPlayerMaxRange)
        {
            stateMachine.ChangeState(wizard.WizardLookForPlayerState);
        }else if(!isDetectingLedge)
        {
            // Flipping before the move sends the wizard away from the missing ledge instead of
            // over it.
            entity.Flip();
            stateMachine.ChangeState(wizard.WizardMoveState);
        }
       
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();
    }
}
