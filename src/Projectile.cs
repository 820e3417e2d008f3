/*
 * Flies along transform.right at the speed given to Shoot with gravity off, until it has moved
 * travelDistance on the x axis; then gravity turns on and the sprite turns to face its velocity.
 * Each physics step a circle at damagePosition is tested: touching the player sends "Damage" with
 * attackDetails and destroys the projectile, and touching whatIsTouched stops it and destroys it
 * after timeToDestroyArrow. Shoot must run before Start, for example right after Instantiate, so
 * speed is set when the velocity is applied.
 */
using UnityEngine;

public class Projectile : MonoBehaviour
{
    private AttackDetails attackDetails;
    float speed;
    private Rigidbody2D rb;
    private float travelDistance;
    private float xStartPosition;
    [SerializeField] private float gravity, damageRadius;
    [SerializeField] private LayerMask whatIsTouched, whatIsPlayer;
    [SerializeField] private Transform damagePosition;

    float timeToDestroyArrow = 2f;


    bool isGravityOn;
    bool hitGround;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.gravityScale = 0;
        rb.velocity = transform.right * speed;
        xStartPosition = transform.position.x;
        isGravityOn = false;
    }

    private void FixedUpdate()
    {
        if (!hitGround)
        {
            Collider2D playerHitbox = Physics2D.OverlapCircle(damagePosition.position, damageRadius, whatIsPlayer);
            Collider2D touchedHitbox = Physics2D.OverlapCircle(damagePosition.position, damageRadius, whatIsTouched);

            if (playerHitbox)
            {
                // SendMessage calls any Damage method on the hit object's components.
                playerHitbox.transform.SendMessage("Damage", attackDetails);
                Destroy(gameObject);
            }

            if (touchedHitbox)
            {
                // hitGround stops all later checks and the rotation in Update while the stuck
                // projectile waits to be destroyed.
                hitGround = true;
                rb.gravityScale = 0;
                rb.velocity = Vector2.zero;
                Destroy(gameObject, timeToDestroyArrow);
            }

            // Only horizontal distance counts, and gravity is turned on once.
            if (Mathf.Abs(xStartPosition - transform.position.x) >= travelDistance && !isGravityOn)
            {
                isGravityOn = true;
                rb.gravityScale = gravity;
            }
        }


    }

    private void Update()
    {
        if (!hitGround)
        {
            attackDetails.position = transform.position;
            if (isGravityOn)
            {
                // The angle follows velocity: (3, -3) gives -45 degrees.
                float angle = Mathf.Atan2(rb.velocity.y, rb.velocity.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            }
        }
    }

    public void Shoot(float speed, float travelDistance, float damage)
    {
        this.speed = speed;
        this.travelDistance = travelDistance;
        attackDetails.damageAmount = damage;
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(damagePosition.position, damageRadius);
    }
}
