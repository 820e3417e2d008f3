/*
 * A second Wizard melee attack with the same transitions as WizardMeleeAttackState. Any difference
 * comes only from the animator bool, attack point and data it is built with.
 */
using UnityEngine;

public class WizardMeleeAttackState2 : WizardMeleeAttackState
{
    public WizardMeleeAttackState2(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Transform attackPosition, Data_MeleeAttack meleeAttack, Wizard wizard) : base(entity, stateMachine, animBoolName, attackPosition, meleeAttack, wizard)
    {
    }
}
