/*
 * Insect look-around: a player in min range leads to Insect_PlayerDetectedState. Otherwise, once
 * isAllTurnTimeDone is set, the insect goes back to Insect_MoveState. The range check is tested
 * first, so it takes priority.
 */
using UnityEngine;

public class Insect_LookForPlayerState : LookForPlayerState
{
    private Insect insect;

    public Insect_LookForPlayerState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_LookForPlayer lookForPlayerState, Insect insect) : base(entity, stateMachine, animBoolName, lookForPlayerState)
    {
        this.insect = insect;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isPlayerInMinRange)
        {
            stateMachine.ChangeState(insect.Insect_PlayerDetectedState);
        }
        else if (isAllTurnTimeDone)
        {
            stateMachine.ChangeState(insect.Insect_MoveState);
        }
    }
}
