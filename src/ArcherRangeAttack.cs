/*
 * Archer ranged attack: the projectile is fired by the clip's TriggerAttack. Once the clip's
 * FinishAttack sets isAnimationFinished, a player in min range leads to ArcherPlayerDetectedState,
 * and any other case leads to ArcherLookForPlayerState.
 */
using UnityEngine;

public class ArcherRangeAttack : RangeAttackState
{
    private Archer archer;

    public ArcherRangeAttack(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Transform attackPosition, Data_RangeAttackState rangeAttackState, Archer archer) : base(entity, stateMachine, animBoolName, attackPosition, rangeAttackState)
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
