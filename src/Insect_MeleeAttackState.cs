/*
 * Insect melee: the state holds until the clip's FinishAttack sets isAnimationFinished. It then
 * goes to Insect_PlayerDetectedState if the player is still in min range, or to
 * Insect_LookForPlayerState if not. That range flag comes from the last DoChecks.
 */
using UnityEngine;

public class Insect_MeleeAttackState : MeleeAttackState
{
    private Insect insect;

    public Insect_MeleeAttackState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Transform attackPosition, Data_MeleeAttack meleeAttack, Insect insect) : base(entity, stateMachine, animBoolName, attackPosition, meleeAttack)
    {
        this.insect = insect;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isAnimationFinished)
        {
            if (isPlayerInMinRange)
            {
                stateMachine.ChangeState(insect.Insect_PlayerDetectedState);
            }
            else
            {
                stateMachine.ChangeState(insect.Insect_LookForPlayerState);
            }
        }
    }
}
