/*
 * Decides what an archer does after it has spotted the player, using the detection flags filled in
 * by the base state. The checks run in a fixed order: close range first, then the long-range
 * action, then losing the player. If none of them holds, the archer stays in this state.
 */
using UnityEngine;

public class ArcherPlayerDetectedState : PlayerDetectedState
{
    private Archer archer;

    public ArcherPlayerDetectedState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_PlayerDetected playerDetected, Archer archer) : base(entity, stateMachine, animBoolName, playerDetected)
    {
        this.archer = archer;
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

        if (closeRange)
        {
            // Dodge is chosen only after its cooldown has passed since the last dodge started. For
            // example, with StartTime 4 and a cooldown of 2, it dodges from time 6 onward and
            // attacks in melee before then.
            if (Time.time >= archer.ArcherDodgeState.StartTime + archer.Data_DodgeState.dodgeCoolDown) {
                stateMachine.ChangeState(archer.ArcherDodgeState);
            } else {
                stateMachine.ChangeState(archer.ArcherMeleeAttackState);
            }
        }

        else if (perfomeLongRangeAction)
        {
            stateMachine.ChangeState(archer.ArcherRangeAttackState);
        }

        else if (!isPlayerMaxRange)
        {
            stateMachine.ChangeState(archer.ArcherLookForPlayerState);
        }
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();
    }
}
