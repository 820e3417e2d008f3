/*
 * Insect idle: a player in min range leads to Insect_PlayerDetectedState at once, even mid-pause.
 * Otherwise, when the random idle time runs out, the insect walks again in Insect_MoveState.
 */
using UnityEngine;

public class Insect_IdleState : IdleState
{
    private Insect insect;

    public Insect_IdleState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_IdleState idleState, Insect insect) : base(entity, stateMachine, animBoolName, idleState)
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
        else if (isIdleTimeOver)
        {
            stateMachine.ChangeState(insect.Insect_MoveState);
        }
    }
}
