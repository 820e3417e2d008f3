/*
 * Drives a 2D platformer character. Update reads input, turns the sprite, and refreshes jump
 * state, wall-slide state and the Animator, while FixedUpdate applies velocity or force and probes
 * for ground and walls. Ground and wall flags are written in FixedUpdate and read in Update, so
 * Update sees the values from the last physics step. Jumps are counted and refilled on landing or
 * while wall sliding, and a jump off a wall becomes a hop or a directed wall jump depending on
 * horizontal input.
 */
using UnityEngine;
public class PlayerController : MonoBehaviour {
    private Animator _animator;
    private Rigidbody2D rb;

    private int amountOfJumps = 2;
    private int directionFacing = 1;
    private float speed = 15f;
    private float jumpForce = 15f;
    public float radius= 1f;
    public float wallDistance = 1f;
    public float airDragMultiplier = 0.95f;
    public float variableJumpHeightMultiplier = 0.5f;
    private bool isFacingRight = true;

    public Transform groundCheck;
    public Transform wallCheck;
    public LayerMask whatIsTouched;


    public Vector2 wallHopDirection;
    public Vector2 wallJumpDirection;

    private int amountOfJumpsLeft;

    private float movementInputDirection;

    public float wallSlidingSpeed;
    public float movementForceInAir;
    public float wallHopForce;
    public float wallJumpForce;

    private bool isRunning;
    private bool isJumping;
    private bool isGrounded;
    private bool canJump;
    private bool isTouchingWall;
    private bool isWallSliding;

    private void Start() {
        rb = GetComponent<Rigidbody2D>();
        _animator = GetComponent<Animator>();
        amountOfJumpsLeft = amountOfJumps;

        // Only the directions of these vectors matter; the hop and jump forces supply the
        // magnitude.
        wallHopDirection.Normalize();
        wallJumpDirection.Normalize();
    }

    private void Update() {
        CheckInput();
        CheckMovementDirection();
        CheckIfCanJump();
        UpdateAnimations();
        CheckIfWallSliding();
    }

    private void FixedUpdate() {
        ApplyMovement();
        CheckSurrondings();
    }

    private void CheckInput() {
        movementInputDirection = Input.GetAxisRaw("Horizontal");

        if (Input.GetButtonDown("Jump")) {
            Jump();
        }
        if (Input.GetButtonUp("Jump")) {
            // Releasing Jump halves vertical speed with the default 0.5, cutting a rise of 10 to 5
            // for a shorter jump; it also halves a fall already in progress.
            rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y * variableJumpHeightMultiplier);
            Debug.Log("Velocity : " + rb.velocity.ToString());
        }

    }

    private void CheckMovementDirection() {
        if(isFacingRight && movementInputDirection < 0f) {
            Flip();
        }    
        else if(!isFacingRight && movementInputDirection > 0f) {
            Flip();
        }

        if(rb.velocity.x != 0f) {
            isRunning = true;
        } 
        else {
            isRunning = false;
        }
    }

    private void CheckIfWallSliding() {
        if(isTouchingWall && !isGrounded && rb.velocity.y < 0f) {
            isWallSliding = true;
        }
        else {
            isWallSliding = false;
        }
    }

    private void CheckIfCanJump() {
        // Jumps refill only when grounded and not rising, so the frame a jump leaves the ground
        // does not restore the jump just spent.
        if((isGrounded && rb.velocity.y <= 0f) || isWallSliding) {
            amountOfJumpsLeft = amountOfJumps;
        }

        if(amountOfJumpsLeft <= 0f) {
            canJump = false;
        }
        else {
            canJump = true;
        }
    }

    private void Jump() {
        if(canJump && !isWallSliding) {
            rb.velocity = new Vector2(rb.velocity.x, jumpForce);
            Debug.Log("Velocity : " + rb.velocity.ToString());

            amountOfJumpsLeft--;
        }
        else if(isWallSliding && movementInputDirection == 0f && canJump) {
            isWallSliding = false;
            amountOfJumpsLeft--;

            // A hop with no input negates x by directionFacing, which Flip keeps pointing at the
            // wall while sliding, so the push is away from the wall.
            Vector2 forceToAdd = new Vector2(wallHopForce * wallHopDirection.x * -directionFacing, wallHopForce * wallHopDirection.y);

            rb.AddForce(forceToAdd, ForceMode2D.Impulse);
        }
        else if((isWallSliding || isTouchingWall)) {
            if (movementInputDirection != 0f && canJump) {
                isWallSliding = false;
                amountOfJumpsLeft--;

                // A wall jump with input takes its horizontal push from the input sign instead of
                // the facing.
                Vector2 forceToAdd = new Vector2(wallJumpForce * wallJumpDirection.x * movementInputDirection, wallJumpForce * wallJumpDirection.y);

                rb.AddForce(forceToAdd, ForceMode2D.Impulse);
            }
        }
    }

    private void ApplyMovement() {
        if(isGrounded) {
            // On the ground, velocity is set outright, so releasing input stops the player at
            // once.
            rb.velocity = new Vector2(speed * movementInputDirection, rb.velocity.y);
            Debug.Log("Velocity : " + rb.velocity.ToString());
        }
        else if(!isGrounded && !isWallSliding && movementInputDirection != 0f) {
            Vector2 forceToAdd = new Vector2(movementForceInAir * movementInputDirection, 0f);
            rb.AddForce(forceToAdd);

            // Air control adds force, then caps horizontal speed at speed by resetting it to speed
            // in the input's direction.
            if(Mathf.Abs(rb.velocity.x) > speed) {
                rb.velocity = new Vector2(speed * movementInputDirection, rb.velocity.y);
                Debug.Log("Velocity : " + rb.velocity.ToString());
            }
        }
        else if(!isGrounded && !isWallSliding && movementInputDirection == 0) {
            // With no input in the air, horizontal speed decays each physics step: 10, 9.5, 9.025
            // at the default 0.95.
            rb.velocity = new Vector2(rb.velocity.x * airDragMultiplier, rb.velocity.y);
            Debug.Log("Velocity : " + rb.velocity.ToString());
        }

        if(isWallSliding) {
            // Fall speed along a wall is limited to wallSlidingSpeed; rising or slower falls are
            // left alone.
            if(rb.velocity.y < -wallSlidingSpeed) {
                rb.velocity = new Vector2(rb.velocity.x, -wallSlidingSpeed);
                Debug.Log("Velocity : " + rb.velocity.ToString());
            }
        }
    }

    private void UpdateAnimations() {
        _animator.SetBool("isRunning", isRunning);
        _animator.SetBool("isGrounded", isGrounded);
        _animator.SetFloat("yVelocity", rb.velocity.y);
        _animator.SetBool("isWallSliding", isWallSliding);
    }

    private void Flip() {
        // Turning is blocked while sliding so that directionFacing keeps facing the wall for the
        // hop. The 180-degree Y rotation also turns transform.right, which sets the direction of
        // the wall ray.
        if(!isWallSliding) {
            directionFacing *= -1;
            isFacingRight = !isFacingRight;
            transform.Rotate(0f, 180f, 0f);
        }
    }

    private void CheckSurrondings() {
        isGrounded = Physics2D.OverlapCircle(groundCheck.position, radius, whatIsTouched);
        isTouchingWall = Physics2D.Raycast(wallCheck.position, transform.right, wallDistance, whatIsTouched);
    }

    private void OnDrawGizmos() {
        Gizmos.DrawWireSphere(groundCheck.position, radius);
        Gizmos.DrawLine(wallCheck.position, new Vector3(wallCheck.position.x + wallDistance, wallCheck.position.y, wallCheck.position.z));
    }
}
