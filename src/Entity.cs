/*
 * Shared body of a ground enemy. Start finds the child named "Alive", which carries the
 * Rigidbody2D, Animator and AnimationToStateMachine, and creates the FiniteStateMachine. Update
 * and FixedUpdate forward to the current state's LogicUpdate and PhysicsUpdate, so a subclass must
 * initialize the machine in its own Start after calling base.Start. States read the wall, ledge,
 * ground and player raycasts and steer through SetVelocity and Flip. Damage applies a hit and
 * raises the stun and dead flags that subclasses turn into state changes.
 */
using UnityEngine;

public class Entity : MonoBehaviour
{
    public FiniteStateMachine stateMachine;
    public Data_Entity dataEntity;
    public GameObject[] lootItemList;

    [Header("Sound")]
    [SerializeField] private AudioClip hitClip;

    [Header("Health")]
    [SerializeField] private float currentHealth;
    [SerializeField] private float currentStunResistance;
    /// <summary>
    /// Set by Damage; Update compares it against stunRecoveryTime to restore stun resistance.
    /// </summary>
    [SerializeField] private float lastDamageTime;

    [Header("XP")]
    [SerializeField] private int minXPGive;
    [SerializeField] private int maxXPGive;
    private int randomNum;

    [Header("Transform Checkers")]
    [SerializeField] private Transform wallCheckTransform;
    [SerializeField] private Transform ledgeCheckTransform;
    [SerializeField] private Transform playerCheck;
    [SerializeField] private Transform groundCheck;

    /// <summary>
    /// Scratch vector reused by the velocity setters: its x and y are set, then it is assigned to
    /// RB.velocity.
    /// </summary>
    private Vector2 velocitySpace;

    public float CurrentHealth { get { return currentHealth; } set { currentHealth = value; } }
    public Rigidbody2D RB { get; private set; }
    public Animator Animator { get; private set; }
    public GameObject AliveGO { get; private set; }
    public int FacingDirection { get; private set; }
    public AnimationToStateMachine animationToStateMachine { get; private set; }
    /// <summary>
    /// -1 when the last hit came from the right of the Alive body, 1 otherwise, including an
    /// attacker at the same x.
    /// </summary>
    public int LastDamageDirection { get; private set; }

    protected bool isStun;
    protected bool isDead;
    protected bool isDoingAttack2;

    // Start is called before the first frame update
    public virtual void Start()
    {
        // Throws if the prefab has no direct child named "Alive"; all physics, animation and
        // sensing below use that child rather than this root transform.
        AliveGO = transform.Find("Alive").gameObject;
        RB = AliveGO.GetComponent<Rigidbody2D>();
        Animator = AliveGO.GetComponent<Animator>();

        stateMachine = new FiniteStateMachine();
        // Starts at 1, matching Alive's unrotated transform.right, which the raycasts follow.
        FacingDirection = 1;

        currentHealth = dataEntity.maxHealth;
        currentStunResistance = dataEntity.stunResistance;
        animationToStateMachine = AliveGO.GetComponent<AnimationToStateMachine>();
    }

    // Update is called once per frame
    public virtual void Update()
    {
        stateMachine.currentState.LogicUpdate();
        Animator.SetFloat("yVelocity", RB.velocity.y);

        // Example: a hit at 10 s with stunRecoveryTime 2 restores stun resistance and clears
        // isStun from 12 s on; after that the reset repeats every frame until the next hit.
        if(Time.time >= lastDamageTime + dataEntity.stunRecoveryTime)
        {
            ResetStunResistance();
        }
    }

    public virtual void FixedUpdate()
    {
        stateMachine.currentState.PhysicsUpdate();
    }



    public virtual void SetVelocity(float velocity)
    {
        // Example: speed 6 while facing left (-1) gives x = -6; the vertical velocity is kept, so
        // gravity and hops are untouched.
        velocitySpace.Set(FacingDirection * velocity, RB.velocity.y);
        RB.velocity = velocitySpace;
    }

    public virtual void SetVelocity(float velocity, Vector2 angle, int direction)
    {
        // The angle only sets direction: (1, 1) becomes about (0.71, 0.71), so speed 20 with
        // direction -1 yields roughly (-14.1, 14.1). The horizontal sign comes from the argument,
        // not from FacingDirection.
        angle.Normalize();
        velocitySpace.Set(angle.x * velocity * direction, angle.y * velocity);
        RB.velocity = velocitySpace;
    }

    public virtual bool CheckWall()
    {
        // RaycastHit2D converts to true when a collider in whatIsTouched is hit; casting along
        // Alive's right keeps the ray in front because Flip rotates Alive.
        return Physics2D.Raycast(wallCheckTransform.position, AliveGO.transform.right, dataEntity.wallCheckDistance, dataEntity.whatIsTouched);
    }

    public virtual bool CheckLedge()
    {
        // True while something in whatIsTouched lies within ledgeCheckDistance below the check
        // point; false means there is no ground there.
        return Physics2D.Raycast(ledgeCheckTransform.position, Vector2.down, dataEntity.ledgeCheckDistance, dataEntity.whatIsTouched);
    }

    public virtual bool CheckPlayerInMinRange()
    {
        // The three player checks share one origin and direction and differ only in length
        // (minDistanceDetected, maxDistanceDetected, closeRangeAction). The mask holds only player
        // layers, so colliders on other layers neither block nor count.
        return Physics2D.Raycast(playerCheck.position, AliveGO.transform.right, dataEntity.minDistanceDetected, dataEntity.whatIsPlayer);
    }

    public virtual bool CheckPlayerInMaxRange()
    {
        return Physics2D.Raycast(playerCheck.position, AliveGO.transform.right, dataEntity.maxDistanceDetected, dataEntity.whatIsPlayer);
    }

    public virtual bool CheckIfPlayerInRangeAction()
    {
        return Physics2D.Raycast(playerCheck.position, AliveGO.transform.right, dataEntity.closeRangeAction, dataEntity.whatIsPlayer);
    }

    public virtual bool CheckGround()
    {
        // OverlapCircle returns a Collider2D or null, read here as true when any whatIsTouched
        // collider overlaps the circle.
        return Physics2D.OverlapCircle(groundCheck.position, dataEntity.groundCheckRadius, dataEntity.whatIsTouched);
    }
    public virtual void ResetStunResistance()
    {
        isStun = false;
        currentStunResistance = dataEntity.stunResistance;
    }

    public virtual void Damage(AttackDetails attackDetails)
    {
        Singleton<AudioManager>.Instance.PlaySong(hitClip, AliveGO.transform.position);
        lastDamageTime = Time.time;

        // Both values drop by the attack amounts with no lower clamp, so they can go negative; the
        // flags near the end are derived from them.
        currentHealth -= attackDetails.damageAmount;
        currentStunResistance -= attackDetails.stunDamageAmount;

        // Only the vertical velocity changes, so horizontal motion survives the hop.
        DamageHop(dataEntity.damageHopSpeed);

        // The hit particle gets a random rotation about Z between 0 and 360 degrees.
        Instantiate(dataEntity.hitParticle, AliveGO.transform.position, Quaternion.Euler(0f, 0f, Random.Range(0f, 360f)));

        if(attackDetails.position.x > AliveGO.transform.position.x)
        {
            LastDamageDirection = -1;
        }
        else
        {
            LastDamageDirection = 1;
        }

        if(currentStunResistance <= 0f)
        {
            // Stays set until ResetStunResistance runs after stunRecoveryTime passes without a
            // hit.
            isStun = true;
        }
        if(currentHealth <= 0)
        {
            isDead = true;
            // Integer Random.Range excludes the maximum: minXPGive 5 and maxXPGive 10 award 5 to
            // 9.
            Singleton<PlayerAbility>.Instance.AddXp(Random.Range(minXPGive, maxXPGive));
            Singleton<PlayerAbility>.Instance.UpdateXPBar();
            DropItem();
        }
    }

    public virtual void DamageHop(float velocity)
    {
        velocitySpace.Set(RB.velocity.x, velocity);
        RB.velocity = velocitySpace;
    }

    public virtual void ChasePlayer()
    {

    }

    public virtual void Flip()
    {
        // The sign and the rotation change together: SetVelocity relies on FacingDirection, while
        // the raycasts rely on Alive's rotated right vector.
        FacingDirection *= -1;
        AliveGO.transform.Rotate(0f, 180f, 0f);
    }

    private void DropItem()
    {
        randomNum = Random.Range(0, lootItemList.Length);

        if(lootItemList.Length != 0)
        {
            for (int i = 0; i < lootItemList.Length; i++)
            {
                Instantiate(lootItemList[i], (Vector2)AliveGO.transform.position, Quaternion.identity);
            }
        }

        Debug.Log(randomNum);
    }
    public virtual void OnDrawGizmos()
    {
        Gizmos.DrawLine(wallCheckTransform.position, wallCheckTransform.position + (Vector3)(Vector2.right * FacingDirection * dataEntity.wallCheckDistance));
        Gizmos.DrawLine(ledgeCheckTransform.position, ledgeCheckTransform.position + (Vector3)(Vector2.down * dataEntity.ledgeCheckDistance));

        // Green marks the ground check and blue the three player distances; the wall and ledge
        // lines above use whatever Gizmos color was already set.
        Gizmos.color = Color.green;
        Gizmos.DrawLine(groundCheck.position, groundCheck.position + (Vector3)(Vector2.down * dataEntity.groundCheckRadius));
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(playerCheck.position + (Vector3)(Vector2.right * dataEntity.closeRangeAction), 0.2f);
        Gizmos.DrawWireSphere(playerCheck.position + (Vector3)(Vector2.right * dataEntity.minDistanceDetected), 0.2f);
        Gizmos.DrawWireSphere(playerCheck.position + (Vector3)(Vector2.right * dataEntity.maxDistanceDetected), 0.2f);
    }
}
