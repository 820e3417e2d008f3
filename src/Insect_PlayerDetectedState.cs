/*
 * Decides what the insect does after seeing the player: it reads flags set by the
 * PlayerDetectedState base and switches to a sibling state through the insect reference.
 */
using UnityEngine;

public class Insect_PlayerDetectedState : PlayerDetectedState
{
    private Insect insect;
    public Insect_PlayerDetectedState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_PlayerDetected playerDetected, Insect insect) : base(entity, stateMachine, animBoolName, playerDetected)
    {
        this.insect = insect;
    }

    public override void Enter()
    {
        base.Enter();
    }

    public override void Exit()
    {
        base.Exit();
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        // First match wins: melee when in close range, charge when the long-range flag is set,
        // search when the player is beyond maximum range, and otherwise turn back when no ground
        // lies ahead.
        if (closeRange)
        {
            stateMachine.ChangeState(insect.Insect_MeleeAttackState);
        }
        else if (perfomeLongRangeAction)
        {
            stateMachine.ChangeState(insect.Insect_ChargeState);
        }
        else if (!isPlayerMaxRange)
        {
            stateMachine.ChangeState(insect.Insect_LookForPlayerState);
        }
        else if (!isDetectingLedge)
        {
            // Flip runs before the switch, so the move state starts already facing away from the
            // edge.
            entity.Flip();
            stateMachine.ChangeState(insect.Insect_MoveState);
        }
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();
    }
}
