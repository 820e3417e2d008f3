/*
 * Archer stun: nothing changes until stunTime has passed. Then a player in min range leads to
 * ArcherPlayerDetectedState. Otherwise SetTurnInstant(true) is called on ArcherLookForPlayerState
 * before the change, so the flag is already set when that state's Enter runs.
 */
using UnityEngine;

public class ArcherStunState : StunState
{
    private Archer archer;

    public ArcherStunState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_StunState stunState, Archer archer) : base(entity, stateMachine, animBoolName, stunState)
    {
        this.archer = archer;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isStunTimeOver)
        {
            if (isPlayerInMinRange)
            {
                stateMachine.ChangeState(archer.ArcherPlayerDetectedState);
            }
            else
            {
                archer.ArcherLookForPlayerState.SetTurnInstant(true);
                stateMachine.ChangeState(archer.ArcherLookForPlayerState);
            }
        }
    }
}
