/*
 * Wizard melee: the state holds until the clip's FinishAttack sets isAnimationFinished. It then
 * goes to WizardPlayerDetectedState if the player is still in min range, or to
 * WizardLookForPlayerState if not. That range flag comes from the last DoChecks.
 */
using UnityEngine;

public class WizardMeleeAttackState : MeleeAttackState
{
    private Wizard wizard;

    public WizardMeleeAttackState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Transform attackPosition, Data_MeleeAttack meleeAttack, Wizard wizard) : base(entity, stateMachine, animBoolName, attackPosition, meleeAttack)
    {
        this.wizard = wizard;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isAnimationFinished)
        {
            if (isPlayerInMinRange)
            {
                stateMachine.ChangeState(wizard.WizardPlayerDetectedState);
            }
            else
            {
                stateMachine.ChangeState(wizard.WizardLookForPlayerState);
            }
        }
    }
}
