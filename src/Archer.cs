/*
 * Sets up an archer enemy by building one state object per behaviour and starting its state
 * machine in the move state. When the archer is hit, it picks the next state from the flags that
 * the base damage handling leaves behind: death first, then stun, otherwise a counter-move based
 * on how far away the player is. In the editor it draws the melee reach as a red sphere.
 */
using UnityEngine;

public class Archer : Entity
{
    public ArcherMoveState ArcherMoveState { get; private set; }
    public ArcherIdleState ArcherIdleState { get; private set; }
    public ArcherPlayerDetectedState ArcherPlayerDetectedState { get; private set; }
    public ArcherMeleeAttackState ArcherMeleeAttackState { get; private set; }
    public ArcherLookForPlayerState ArcherLookForPlayerState { get; private set; }
    public ArcherDeadState ArcherDeadState { get; private set; }
    public ArcherStunState ArcherStunState { get; private set; }
    public ArcherDodgeState ArcherDodgeState { get; private set; }
    public ArcherRangeAttack ArcherRangeAttackState { get; private set; }

    [SerializeField] private Data_MoveState data_MoveState;
    [SerializeField] private Data_IdleState data_IdleState;
    [SerializeField] private Data_PlayerDetected data_PlayerDetected;
    [SerializeField] private Data_MeleeAttack data_MeleeAttack;
    [SerializeField] private Data_LookForPlayer data_LookForPlayer;
    [SerializeField] private Data_StunState data_StunState;
    [SerializeField] private Data_DeadState data_DeadState;
    /// <summary>
    /// Public, unlike the other data fields, because the player-detected state reads its dodge
    /// cooldown.
    /// </summary>
    [SerializeField] public Data_DodgeState Data_DodgeState;
    [SerializeField] private Data_RangeAttackState data_RangeAttackState;

    [SerializeField] private Transform meleeAttackPos;

    /// <summary>
    /// The state properties stay null until this runs, so nothing should read them before Start.
    /// </summary>
    public override void Start()
    {
        base.Start();

        // Each string is the animator bool name that the state uses, and each state also gets this
        // Archer so it can reach its sibling states.
        ArcherMoveState = new ArcherMoveState(this, stateMachine, "move", data_MoveState, this);
        ArcherIdleState = new ArcherIdleState(this, stateMachine, "idle", data_IdleState, this);
        ArcherPlayerDetectedState = new ArcherPlayerDetectedState(this, stateMachine, "playerDetected", data_PlayerDetected, this);
        ArcherMeleeAttackState = new ArcherMeleeAttackState(this, stateMachine, "attack", meleeAttackPos, data_MeleeAttack, this);
        ArcherLookForPlayerState = new ArcherLookForPlayerState(this, stateMachine, "lookForPlayer", data_LookForPlayer, this);
        ArcherStunState = new ArcherStunState(this, stateMachine, "isStun", data_StunState, this);
        ArcherDeadState = new ArcherDeadState(this, stateMachine, "isDead", data_DeadState, this);
        ArcherDodgeState = new ArcherDodgeState(this, stateMachine, "isDodging", Data_DodgeState, this);
        // The ranged attack is given the same transform as the melee attack as its attack
        // position.
        ArcherRangeAttackState = new ArcherRangeAttack(this, stateMachine, "rangeAttack", meleeAttackPos, data_RangeAttackState, this);

        stateMachine.Initialize(ArcherMoveState);
    }

    public override void Damage(AttackDetails attackDetails)
    {
        base.Damage(attackDetails);

        // Death is checked before stun, so a killing hit never leads to the stun state.
        if (isDead)
        {
            stateMachine.ChangeState(ArcherDeadState);
        } 

        else if (isStun && stateMachine.currentState != ArcherStunState)
        {
            stateMachine.ChangeState(ArcherStunState);
        }

        else 
        {
            // When the player is not in minimum range, the archer retaliates with a ranged attack.
            // When the player is in range, the look-for-player state is told to turn instantly
            // before it is entered, so the flag is already set when the state takes over.
            if (CheckPlayerInMinRange()) {
                stateMachine.ChangeState(ArcherRangeAttackState);
            } else if (!CheckPlayerInMinRange()) {
                ArcherLookForPlayerState.SetTurnInstant(true);
                stateMachine.ChangeState(ArcherLookForPlayerState);
            }
        }
    }

    public override void OnDrawGizmos()
    {
        base.OnDrawGizmos();
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(meleeAttackPos.position, data_MeleeAttack.attackRadius);
    }
}
