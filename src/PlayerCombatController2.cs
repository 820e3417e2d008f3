/*
 * Turns the attack key into a standing attack when the player's horizontal speed is zero, or into
 * a dash attack when the player is moving and grounded, and fires the matching animation trigger.
 * The hit-box methods find damageable colliders in a circle and send each one's parent a Damage
 * message carrying the combined damage. Damage on this object takes incoming hits, reducing life
 * and knocking the player away from the attacker.
 */
using UnityEngine;

public class PlayerCombatController2 : MonoBehaviour {
    private PlayerAnimation playerAnimation;

    [SerializeField] private float attackWaitTime = 0.1f;
    [SerializeField] private float stunDamageAmount = 1f;

    [SerializeField] Transform attackHitBox;
    [SerializeField] Transform dashAttackHitBox;
    [SerializeField] LayerMask whatIsDamageable;
    [SerializeField] AudioClip hitClip;

    bool gotInput;
    bool canAttack;
    bool canDashAttack;
    float attackTimer;
    [SerializeField] float inputTimer;
    [SerializeField] float attackRadius;
    [SerializeField] float attackDamageAmount;

    AttackDetails attackDetails;

    /// <summary>
    /// True while the extra attack damage is at most 1.
    /// </summary>
    public bool CanUpgradeAttackAmount {
        get {
            return attackDamageAmount <= 1;
        }
    }

    void Awake() {
    }

    void Start() {
        playerAnimation = GetComponent<PlayerAnimation>();
    }

    void Update() {
        CheckCombatInput();
        HandleAttack();
        HandleDashAttack();
    }

    void CheckCombatInput() {
        // A standing attack needs exactly zero horizontal speed; a speed above 0 but under 0.01
        // matches neither branch. Ten mana is spent on every press that matches a branch, even
        // when the cooldown blocks the attack.
        if (Input.GetKeyDown(KeyCode.H) && Mathf.Abs(Singleton<PlayerControllerImprovement>.Instance.RB.velocity.x) == 0) {
            if (Time.time > attackTimer) {
                attackTimer = Time.time + attackWaitTime;
                canAttack = true;

            }
            Singleton<PlayerMana>.Instance.UseMana(10);
        }

        if (Input.GetKeyDown(KeyCode.H) && Mathf.Abs(Singleton<PlayerControllerImprovement>.Instance.RB.velocity.x) >= 0.01) {
            if (Time.time > attackTimer) {
                attackTimer = Time.time + attackWaitTime;
                // Grounded state is sampled at the press; HandleDashAttack checks it again, so a
                // flag set while grounded stays pending until the player is grounded again.
                canDashAttack = Singleton<PlayerControllerImprovement>.Instance.IsGrounded;
            }
            Singleton<PlayerMana>.Instance.UseMana(10);
        }
    }

    public void HandleAttack() {
        if (canAttack) {
            canAttack = false;
            playerAnimation.AttackTrigger();
        }
    }

    
    public void HandleDashAttack() {
        if (canDashAttack && Singleton<PlayerControllerImprovement>.Instance.IsGrounded) {
            canDashAttack = false;
            playerAnimation.DashAttackTrigger();
        }
    }


    public void ImproveAttackDamage(int amount) {
        attackDamageAmount += amount;
    }

    public void CheckAttackHitBox() {
        Collider2D[] detectedObjects = Physics2D.OverlapCircleAll(attackHitBox.position, attackRadius, whatIsDamageable);

        // Damage is the level-based DamageAbility plus this component's bonus, for example 1.2 + 1
        // = 2.2. The position is sent so that a receiver such as Damage below can pick a knockback
        // side.
        attackDetails.damageAmount = Singleton<PlayerAbility>.Instance.DamageAbility + attackDamageAmount;
        attackDetails.position = transform.position;
        attackDetails.stunDamageAmount = stunDamageAmount;

        foreach (Collider2D collider in detectedObjects) {
            // The message goes to the collider's parent transform, so each damageable collider
            // must sit under a parent that handles Damage.
            collider.transform.parent.SendMessage("Damage", attackDetails);
        }
    }

    public void CheckDashAttackHitBox() {
        Collider2D[] detectedObjects = Physics2D.OverlapCircleAll(dashAttackHitBox.position, attackRadius, whatIsDamageable);

        attackDetails.damageAmount = Singleton<PlayerAbility>.Instance.DamageAbility + attackDamageAmount;
        attackDetails.position = transform.position;
        attackDetails.stunDamageAmount = stunDamageAmount;

        foreach (Collider2D collider in detectedObjects) {
            collider.transform.parent.SendMessage("Damage", attackDetails);
        }
    }

    void Damage(AttackDetails attackDetails) {
        Singleton<AudioManager>.Instance.PlaySong(hitClip, transform.position);

        Singleton<PlayerLife>.Instance.TakeDamage(attackDetails.damageAmount);

        int direction;

        // Knockback points away from the attacker: an attacker to the left (smaller x) gives +1,
        // and anything else, including an equal x, gives -1.
        if (attackDetails.position.x < transform.position.x) {
            direction = 1;
        }
        else {
            direction = -1;
        }

        Singleton<PlayerControllerImprovement>.Instance.KnockBack(direction);
    }

    private void OnDrawGizmos() {
        if (attackHitBox == null) {
            return;
        }

        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(attackHitBox.position, attackRadius);
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireSphere(dashAttackHitBox.position, attackRadius);
    }
}
