using UnityEngine;

public class ArcherDodgeState : DodgeState
{
    private Archer archer;

    public ArcherDodgeState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_DodgeState dodgeState, Archer archer) : base(entity, stateMachine, animBoolName, dodgeState)
    {
        this.archer = archer;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isDodgeOver)
        {
            if (isPlayerInMaxRange)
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
