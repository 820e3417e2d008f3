/*
 * Insect stun: the state holds until stunTime has passed. Then a player in min range leads to
 * Insect_PlayerDetectedState. Otherwise SetTurnInstant(true) is called on
 * Insect_LookForPlayerState before the change, so it is in place when that state's Enter runs.
 */
using UnityEngine;

public class Insect_StunState : StunState
{
    private Insect insect;

    public Insect_StunState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_StunState stunState, Insect insect) : base(entity, stateMachine, animBoolName, stunState)
    {
        this.insect = insect;
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        if (isStunTimeOver)
        {
            if (isPlayerInMinRange)
            {
                stateMachine.ChangeState(insect.Insect_PlayerDetectedState);
            }
            else
            {
                insect.Insect_LookForPlayerState.SetTurnInstant(true);
                stateMachine.ChangeState(insect.Insect_LookForPlayerState);
            }
        }
    }
}
