using UnityEngine;

public class ArcherIdleState : IdleState
{
    private Archer archer;

    public ArcherIdleState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_IdleState idleState, Archer archer) : base(entity, stateMachine, animBoolName, idleState)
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
        else if (isIdleTimeOver)
        {
            stateMachine.ChangeState(archer.ArcherMoveState);
        }
    }
}
