/*
 * Charge behavior for the insect: the ChargeState base moves the body and refreshes the sensor
 * flags, and this subclass only picks the next insect state from those flags on each logic tick.
 */
using UnityEngine;

public class Insect_ChargeState : ChargeState
{
    private Insect insect;
    public Insect_ChargeState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_ChargeState chargeState, Insect insect) : base(entity, stateMachine, animBoolName, chargeState)
    {
        this.insect = insect;
    }

    public override void DoChecks()
    {
        base.DoChecks();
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

        // First match wins. A player within closeRangeAction goes to melee even at a wall or
        // ledge. Otherwise a wall ahead or no ground under the ledge check ends the charge.
        // Otherwise, once chargeTime has passed, the insect confronts a player still within
        // minimum range or starts searching.
        if(perfomeCloseRangeAction)
        {
            stateMachine.ChangeState(insect.Insect_MeleeAttackState);
        }
        else if (isDetectingWall || !isDetectingLedge)
        {
            stateMachine.ChangeState(insect.Insect_LookForPlayerState);
        }
        else if(isChargeTimeOver)
        {
            if (isPlayerMinRange)
            {
                stateMachine.ChangeState(insect.Insect_PlayerDetectedState);
            }
            else
            {
                stateMachine.ChangeState(insect.Insect_LookForPlayerState);
            }
        }
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();
    }
}
