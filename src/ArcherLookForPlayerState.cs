/*
 * Archer look-around: after the base update, a player in min range sends it to
 * ArcherPlayerDetectedState; otherwise it walks again in ArcherMoveState once isAllTurnTimeDone is
 * set. The range check comes first, so it wins.
 */
using UnityEngine;

public class ArcherLookForPlayerState : LookForPlayerState
{
    private Archer archer;

    public ArcherLookForPlayerState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_LookForPlayer lookForPlayerState, Archer archer) : base(entity, stateMachine, animBoolName, lookForPlayerState)
    {
        this.archer = archer;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isPlayerInMinRange)
        {
            stateMachine.ChangeState(archer.ArcherPlayerDetectedState);
        }
        else if (isAllTurnTimeDone)
        {
            stateMachine.ChangeState(archer.ArcherMoveState);
        }
    }
}
