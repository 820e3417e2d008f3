/*
 * Archer melee: the state holds until the clip's FinishAttack sets isAnimationFinished. It then
 * goes to ArcherPlayerDetectedState if the player is still in min range, or to
 * ArcherLookForPlayerState if not. That range flag comes from the last DoChecks.
 */
using UnityEngine;

public class ArcherMeleeAttackState : MeleeAttackState
{
    private Archer archer;

    public ArcherMeleeAttackState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Transform attackPosition, Data_MeleeAttack meleeAttack, Archer archer) : base(entity, stateMachine, animBoolName, attackPosition, meleeAttack)
    {
        this.archer = archer;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isAnimationFinished)
        {
            if (isPlayerInMinRange)
            {
                stateMachine.ChangeState(archer.ArcherPlayerDetectedState);
            }
            else
            {
                stateMachine.ChangeState(archer.ArcherLookForPlayerState);
            }
        }
    }
}
