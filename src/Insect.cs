/*
 * Assembles the insect enemy on top of Entity. Start builds one instance of each state, giving
 * each the shared state machine, its animation bool name, its data asset and a back-reference to
 * this insect. Through that reference, states reach their siblings via the public properties when
 * choosing a transition. Damage lets the Entity base apply the hit, then reads the resulting dead
 * and stun flags to force the matching state.
 */
using UnityEngine;

public class Insect : Entity
{
    [SerializeField] private Transform meleeAttackPos;

    [Header("Datas")]
    [SerializeField] private Data_IdleState idleStateData;
    [SerializeField] private Data_MoveState moveStateData;
    [SerializeField] private Data_PlayerDetected playerDetectedData;
    [SerializeField] private Data_ChargeState chargeData;
    [SerializeField] private Data_LookForPlayer lookForPlayerData;
    [SerializeField] private Data_MeleeAttack meleAttackData;
    [SerializeField] private Data_StunState stunStateData;
    [SerializeField] private Data_DeadState deadStateData;

    public Insect_IdleState Insect_IdleState { get; private set; }
    public Insect_MoveState Insect_MoveState { get; private set; }
    public Insect_PlayerDetectedState Insect_PlayerDetectedState { get; private set; }
    public Insect_ChargeState Insect_ChargeState { get; private set; }
    public Insect_LookForPlayerState Insect_LookForPlayerState { get; private set; }
    public Insect_MeleeAttackState Insect_MeleeAttackState { get; private set; }
    public Insect_StunState Insect_StunState { get; private set; }
    public Insect_DeadState Insect_DeadState { get; private set; }



    public override void Start()
    {
        // Must run first: Entity.Start creates stateMachine and finds the Alive child, and every
        // state below captures stateMachine when it is constructed, so building the states earlier
        // would hand them a null machine.
        base.Start();
        Insect_MoveState = new Insect_MoveState(this, stateMachine, "move", moveStateData, this);
        Insect_IdleState = new Insect_IdleState(this, stateMachine, "idle", idleStateData, this);
        Insect_PlayerDetectedState = new Insect_PlayerDetectedState(this, stateMachine, "playerDetected", playerDetectedData, this);
        Insect_ChargeState = new Insect_ChargeState(this, stateMachine, "charge", chargeData,this);
        Insect_LookForPlayerState = new Insect_LookForPlayerState(this, stateMachine, "lookForPlayer", lookForPlayerData, this);
        Insect_MeleeAttackState = new Insect_MeleeAttackState(this, stateMachine, "attackPlayer", meleeAttackPos, meleAttackData, this);
        Insect_StunState = new Insect_StunState(this, stateMachine, "isStun", stunStateData, this);
        Insect_DeadState = new Insect_DeadState(this, stateMachine, "isDead", deadStateData, this);



        // Comes after all eight states exist, because states switch by reading sibling properties
        // such as Insect_MeleeAttackState, which would otherwise still be null; the move state is
        // the one handed to Initialize.
        stateMachine.Initialize(Insect_MoveState);
    }

    public override void Damage(AttackDetails attackDetails)
    {
        base.Damage(attackDetails);

        // Death is checked before stun, so a hit that drops both health and stun resistance to
        // zero goes straight to the dead state.
        if (isDead)
        {
            stateMachine.ChangeState(Insect_DeadState);
        }
        else if (isStun && stateMachine.currentState != Insect_StunState)
        {
            // Reached only while alive; the currentState test keeps a hit landing during stun from
            // calling ChangeState into the stun state again.
            stateMachine.ChangeState(Insect_StunState);
        }
    }

    public override void OnDrawGizmos()
    {
        base.OnDrawGizmos();
        // Draws the melee hit area in the Scene view as a circle of attackRadius around
        // meleeAttackPos; both must be assigned in the Inspector or drawing throws.
        Gizmos.DrawWireSphere(meleeAttackPos.position, meleAttackData.attackRadius);
    }
}
