/*
 * Builds the wizard boss from its per-state data and attack points, creating one object for each
 * behaviour and starting the state machine in the move state. Each state receives the wizard
 * twice, as its Entity and as a Wizard, so it can hand control to sibling states through the
 * public properties. Damage redirects the machine after every hit: to the dead state and the
 * credits, to the second attack when the player is close, or otherwise to an instant turn and a
 * search.
 */
using UnityEngine;
public class Wizard : Entity
{


    [SerializeField]
    private Data_MoveState data_MoveState;
    [SerializeField]
    private Data_IdleState data_IdleState;
    [SerializeField]
    private Data_PlayerDetected data_PlayerDetected;
    [SerializeField]
    private Data_ChargeState data_ChargeState;
    [SerializeField]
    private Data_LookForPlayer data_LookForPlayer;
    [SerializeField]
    private Data_MeleeAttack data_MeleeAttack;
    [SerializeField]
    private Data_MeleeAttack data_MeleeAttack2;
    [SerializeField]
    private Data_DeadState data_DeadState;
    [SerializeField]
    private Data_RangeAttackState data_RangeAttackState;


    [SerializeField]
    private Transform attackPosition;
    [SerializeField]
    private Transform rangeAttackPosition;

    public WizardIdleState WizardIdleState { get; private set; }
    public WizardMoveState WizardMoveState { get; private set; }
    public WizardPlayerDetectedState WizardPlayerDetectedState { get; private set; }
    public WizardChargeState WizardChargeState { get; private set; }
    public WizardLookForPlayerState WizardLookForPlayerState { get; private set; }
    public WizardMeleeAttackState WizardMeleeAttackState { get; private set; }
    public WizardMeleeAttackState2 WizardMeleeAttackState2 { get; private set; }
    public WizardDeadState WizardDeadState { get; private set; }



    public override void Start()
    {
        base.Start();

        // The strings are each state's animBoolName. The states are built after base.Start, and
        // the machine is initialized only once all of them exist.
        WizardIdleState = new WizardIdleState(this, stateMachine, "idle", data_IdleState, this);
        WizardMoveState = new WizardMoveState(this, stateMachine, "move", data_MoveState, this);
        WizardPlayerDetectedState = new WizardPlayerDetectedState(this, stateMachine, "playerDetected", data_PlayerDetected, this);
        WizardChargeState = new WizardChargeState(this, stateMachine, "charge", data_ChargeState, this);
        WizardLookForPlayerState = new WizardLookForPlayerState(this, stateMachine, "lookForPlayer", data_LookForPlayer, this);
        WizardMeleeAttackState = new WizardMeleeAttackState(this, stateMachine, "attack1", attackPosition, data_MeleeAttack, this);
        // The second attack uses rangeAttackPosition and data_MeleeAttack2 rather than the first
        // attack's point and data.
        WizardMeleeAttackState2 = new WizardMeleeAttackState2(this, stateMachine, "attack2", rangeAttackPosition, data_MeleeAttack2,this);
        WizardDeadState = new WizardDeadState(this, stateMachine, "dead", data_DeadState, this);
        

        stateMachine.Initialize(WizardMoveState);
    }
    public override void Damage(AttackDetails attackDetails)
    {
        base.Damage(attackDetails);

        // isDead is read after base.Damage has applied the hit, so the killing blow goes straight
        // to the dead state.
        if(isDead)
        {
            stateMachine.ChangeState(WizardDeadState);
            // The credits open on the same hit that kills the wizard, right after the switch to
            // the dead state.
            UIManagerSecond.Instance.OpenCreditScene();
        }

        else if (CheckPlayerInMinRange())
        {
            stateMachine.ChangeState(WizardMeleeAttackState2);
        }

        else if (!CheckPlayerInMinRange())
        {
            // The flag is set before ChangeState, so the look state's first update flips the
            // wizard at once and counts that flip as one of its turns.
            WizardLookForPlayerState.SetTurnInstant(true);
            stateMachine.ChangeState(WizardLookForPlayerState);
        }

    }

    public override void OnDrawGizmos()
    {
        base.OnDrawGizmos();
        // Draws the first melee attack's reach in the editor. It needs attackPosition and
        // data_MeleeAttack assigned.
        Gizmos.DrawWireSphere(attackPosition.position, data_MeleeAttack.attackRadius);
    }
}
