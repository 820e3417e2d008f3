/*
 * Drives a 2D platformer character. Update reads input and resolves jump, wall-jump, wall-slide,
 * dash, knockback and box-push state, then feeds the animator, while FixedUpdate sets velocity and
 * samples the ground, wall and box probes again. Jump count and run speed live in the
 * PlayerAbility singleton, so scripts that change those values change how this controller moves. A
 * jump press that cannot fire at once is buffered in jumpTimer and retried by CheckJump. Climbing
 * swaps horizontal control for vertical input, and holding E at a box ties it to the player's body
 * with a FixedJoint2D.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerControllerImprovement : Singleton<PlayerControllerImprovement>
{
    private PlayerAnimation playerAnimation;
    private Rigidbody2D rb;
    /// <summary>
    /// Box the player can grab with E; it must carry a FixedJoint2D and a BoxController, which Push
    /// looks up on every grab and release.
    /// </summary>
    public GameObject box;


    //=================== KEY =========================
    [Header("Key")]
    public Key keyFollow;

    //=================== PLAYER TRANSFORM =========================
    [Header("Player Transform")]
    public Transform groundCheck;
    /// <summary>
    /// The wall and box rays are cast along transform.right, which Flip turns by 180 degrees, so
    /// both rays point the way the player faces.
    /// </summary>
    public Transform wallCheck;
    public Transform boxCheck;
    public LayerMask whatIsTouched;
    public LayerMask whatIsBox;

    //=================== PLAYER VECTOR ============================
    [Header("Player Vector")]
    public Vector2 wallHopDirection;
    public Vector2 wallJumpDirection;
    /// <summary>
    /// The x part is multiplied by the sign passed to KnockBack; the y part is used as is.
    /// </summary>
    [SerializeField] private Vector2 knockBackSpeed;


    //=================== PLAYER FUNCTION ==========================
    private int amountOfJumps = 2;
    /// <summary>
    /// Set by WallJump to -directionFacing, the side away from the wall; CheckJump compares input
    /// against its negation.
    /// </summary>
    private int lastWallJumpDirection;
    private int directionFacing = 1;

    /// <summary>
    /// Only WallJump lowers this; every jump check reads PlayerAbility.AmountJumpLeft instead.
    /// </summary>
    public int amountOfJumpsLeft;

    //=================== FLOAT DATA =========================
    private float normalGravity;
    private float movementHorizontal;
    private float movementVertical;
    /// <summary>
    /// Jump buffer: set to jumpTimerSet when a press cannot jump at once, and counted down only
    /// while isTryingToJump is true.
    /// </summary>
    private float jumpTimer;
    /// <summary>
    /// While this runs down after pressing away from a wall in the air, canMove and canFlip stay
    /// false.
    /// </summary>
    private float turnTimer;
    private float wallJumpTimer;
    private float tempSpeed = 20f;
    private float knockBackStartTime;
    /// <summary>
    /// Seconds after KnockBack until CheckKnockaback clears the state and zeroes horizontal speed.
    /// </summary>
    [SerializeField]private float knockBackDuraction;
    private float direction = 1f;
    /// <summary>
    /// NormalJump writes this straight into vertical velocity, replacing whatever vertical speed
    /// the body had.
    /// </summary>
    private float jumpForce = 30f;

    [Header("Other Data")]
    public float normalSpeed;
    public float wallSlidingSpeed;
    public float movementForceInAir;
    public float wallHopForce;
    public float wallJumpForce;

    public bool isClimbing;

    [Header("Dash Data")]
    public float dashCoolDown = 2f;
    public float dashDuration = 0.5f;
    public float dashSpeed = 10f;
    private bool canDash = true;
    public float maxSpeed = 50f;
    public float radius = 1f;
    public float wallDistance = 1f;
    public float boxDistance = 1f;
    /// <summary>
    /// Used each physics step while airborne with no input: at 0.95, ten steps leave about 0.95^10
    /// ≈ 0.60 of the starting horizontal speed.
    /// </summary>
    public float airDragMultiplier = 0.95f;
    /// <summary>
    /// Releasing Jump after a jump multiplies vertical speed once by this: at 0.5, a rise of 30
    /// becomes 15, giving a shorter hop.
    /// </summary>
    public float variableJumpHeightMultiplier = 0.5f;

    //=================== JUMP =========================

    public float jumpTimerSet = 0.5f;
    public float turnTimerSet = 0.1f;
    public float wallTimerSet = 0.5f;

    //=================== CLIMBING ====================
    [Header("Climbing")]
    public float climbingSpeed = 10f;

    //=================== BOOL ==========================
    [Header("Bool")]
    private bool isRunning;
    private bool isGrounded;
    private bool isTouchingWall;
    private bool isTouchingBox;
    private bool isWallSliding;
    private bool canMove;
    private bool canFlip;
    private bool isDead;
    private bool isFacingRight = true;
    private bool knockBack;
    private bool isDashing;
    public bool SpeedCanBeImprove { get { return Singleton<PlayerAbility>.Instance.SpeedAbility < maxSpeed; } }
    private bool isJumping;

    private bool hasWallJump;
    private bool canNormalJump;
    private bool canWallJump;

    private bool jumpAttack;
    private bool isTryingToJump;
    private bool checkJumpMultiplier;
    public float Speed { get; set; }
    public float TempSpeed { get { return tempSpeed; } set { tempSpeed = value; } }
    public bool IsGrounded { get { return isGrounded; } set { isGrounded = value; } }
    public bool IsClimbing { get { return isClimbing; } set { isClimbing = value; } }
    public bool IsFacingRight { get { return isFacingRight; } set { isFacingRight = value; } }
    public bool IsJumping { get { return isJumping; } set { isJumping = value; } }
    public int FacingDirection { get { return directionFacing; } set { directionFacing = value; } }
    public Rigidbody2D RB { get { return rb; } }

    /// <summary>
    /// Handle to the last dash coroutine, so starting a new dash can stop it first.
    /// </summary>
    Coroutine dashCoroutine;

    [Header("Endurance")]
    public int currentEndurance;
    public int maxEndurance = 5;

    int damageEndurance = 1;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        playerAnimation = GetComponent<PlayerAnimation>();
        // Normalized so wallJumpForce alone sets the impulse size and these vectors only give the
        // angle.
        wallHopDirection.Normalize();
        wallJumpDirection.Normalize();
        // Gravity is stored here so MakeDash can put it back after setting it to zero.
        if (rb)
        {
            normalGravity = rb.gravityScale;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Input is read first so the flip and jump checks use this frame's axis; CheckIfCanJump
        // refreshes canNormalJump before CheckJump retries a buffered jump.
        CheckInput();
        CheckMovementDirection();
        CheckIfCanJump();
        UpdateAnimations();
        CheckIfWallSliding();
        CheckJump();
        CheckKnockaback();
        Push();
    }

    private void FixedUpdate()
    {
        // Skipped during a dash so the dash velocity set in MakeDash is not replaced by run speed.
        if (!isDashing)
        {
            ApplyMovement();
        }
        // Probes run after movement, so Update works with the results of the latest physics step.
        CheckSurrondings();
    }

    //==================== VERIFICATION DES DIFFERENTES TOUCHES ET CE QU'ELLE DOIVENT FAIRE ==========================
    private void CheckInput()
    {
        // While climbing, only the vertical axis is read and movementHorizontal keeps its last
        // value.
        if (!isClimbing)
        {
            movementHorizontal = Input.GetAxisRaw("Horizontal");
            if (Input.GetButtonDown("Jump"))
            {
                // Jump at once when grounded, or when jumps remain and no wall is touched;
                // otherwise buffer the press so CheckJump can turn it into a wall jump or a jump
                // on landing.
                if (IsGrounded || (Singleton<PlayerAbility>.Instance.AmountJumpLeft > 0 && !isTouchingWall))
                {
                    NormalJump();
                }
                else
                {
                    jumpTimer = jumpTimerSet;
                    isTryingToJump = true;
                }
            }

            if (Input.GetButtonDown("Horizontal") && isTouchingWall)
            {
                // Pressing away from a wall in the air freezes movement and flipping for
                // turnTimerSet seconds; the countdown below or WallJump releases them.
                if (!IsGrounded && movementHorizontal != directionFacing)
                {
                    canMove = false;
                    canFlip = false;

                    turnTimer = turnTimerSet;


                }
            }

            // turnTimer starts at 0, so on the first frame it drops below zero and sets canMove
            // and canFlip to true; after that it stays negative until it is set again.
            if (turnTimer >= 0)
            {
                turnTimer -= Time.deltaTime;
                if (turnTimer <= 0)
                {
                    canMove = true;
                    canFlip = true;
                }
            }

            // Cuts the current vertical velocity once when Jump is released; clearing the flag
            // keeps it to one cut per jump.
            if (checkJumpMultiplier && !Input.GetButton("Jump"))
            {
                checkJumpMultiplier = false;
                rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y * variableJumpHeightMultiplier);

            }


            // F starts a dash only while canDash is true; any earlier dash coroutine is stopped
            // first.
            if (Input.GetKeyDown(KeyCode.F) && canDash)
            {
                if (dashCoroutine != null)
                {
                    StopCoroutine(dashCoroutine);
                }


                dashCoroutine = StartCoroutine(MakeDash(dashDuration, dashCoolDown));
            }
        }
        else
        {
            movementVertical = Input.GetAxisRaw("Vertical");
        }

    }
    //============== VERIFICATION DE LA DIRACTION DU PLAYER =============
    private void CheckMovementDirection()
    {
        // Only called when input points against the facing; Flip may still refuse.
        if (isFacingRight && movementHorizontal < 0)
        {
            Flip();
        }
        else if (!isFacingRight && movementHorizontal > 0)
        {
            Flip();
        }
    }
    // ================== VERIFICATION DU GLISSEMENT DU MUR =============================
    private void CheckIfWallSliding()
    {
        if (!isClimbing)
        {
            // Wall slide needs wall contact, input pushing into the wall and a fall; it also ends
            // a dash and keeps canDash false until NormalJump or a dash cooldown sets it again.
            if (isTouchingWall && movementHorizontal == directionFacing && rb.velocity.y < 0)
            {
                isWallSliding = true;
                isDashing = false;
                canDash = false;
            }
            else
            {
                isWallSliding = false;
            }
        }
    }


    private void CheckIfCanJump()
    {
        // The 0.01 limit keeps the refill from firing while a jump is still rising but the ground
        // circle still overlaps.
        if (IsGrounded && rb.velocity.y <= 0.01f && !isClimbing)
        {
            Singleton<PlayerAbility>.Instance.AmountJumpLeft = Singleton<PlayerAbility>.Instance.amountJump;
        }

        // Touching a wall stops the release cut for the current jump and allows wall jumps.
        if (isTouchingWall)
        {
            checkJumpMultiplier = false;
            canWallJump = true;
        }

        if (Singleton<PlayerAbility>.Instance.AmountJumpLeft <= 0)
        {
            canNormalJump = false;

        }
        else
        {
            canNormalJump = true;
        }
    }

    private void CheckJump()
    {
        if (!isClimbing)
        {
            // The buffered press is retried every frame while jumpTimer is above zero.
            if (jumpTimer > 0)
            {
                //wall jump
                if (!IsGrounded && isTouchingWall && movementHorizontal != 0 && movementHorizontal != directionFacing)
                {
                    // A wall jump needs input away from the wall, which means input against the
                    // current facing.
                    WallJump();
                }
                //normal jump
                else if (IsGrounded)
                {
                    NormalJump();
                }
            }

            // The buffer only runs down while a press is pending; NormalJump and WallJump set
            // jumpTimer to zero and clear the flag.
            if (isTryingToJump)
            {
                jumpTimer -= Time.deltaTime;
            }

            if (wallJumpTimer > 0)
            {
                // Within wallTimerSet seconds after a wall jump, pressing back toward the wall
                // (the negation of lastWallJumpDirection) zeroes vertical speed once.
                if (hasWallJump && movementHorizontal == -lastWallJumpDirection)
                {
                    rb.velocity = new Vector2(rb.velocity.x, 0);
                    hasWallJump = false;
                }
                else if (wallJumpTimer <= 0)
                {

                    hasWallJump = false;
                }
                else
                {
                    wallJumpTimer -= Time.deltaTime;
                }
            }


        }

    }
    private void NormalJump()
    {
        if (!isClimbing)
        {
            if (canNormalJump)
            {

                // Velocity is set rather than a force added, so an air jump reaches the same
                // height however fast the body was falling.
                rb.velocity = new Vector2(rb.velocity.x, jumpForce);
                Singleton<PlayerAbility>.Instance.AmountJumpLeft--;
                jumpTimer = 0;
                isTryingToJump = false;
                checkJumpMultiplier = true;
                jumpAttack = true;
                // A jump lets the player dash again, even during a dash cooldown.
                canDash = true;
            }
        }
    }
    private void WallJump()
    {   
        if (canWallJump)
        {
            // Vertical speed is zeroed before the impulse so the wall jump height does not depend
            // on the speed of the slide.
            rb.velocity = new Vector2(rb.velocity.x, 0f);
            isWallSliding = false;
            Singleton<PlayerAbility>.Instance.AmountJumpLeft = Singleton<PlayerAbility>.Instance.JumpAmount;
            amountOfJumpsLeft--;
            // With wallJumpForce 20, wallJumpDirection (0.6, 0.8) and input -1, the impulse is
            // (-12, 16).
            Vector2 forceToAdd = new Vector2(wallJumpForce * wallJumpDirection.x * movementHorizontal, wallJumpForce * wallJumpDirection.y);
            rb.AddForce(forceToAdd, ForceMode2D.Impulse);
            jumpTimer = 0;
            isTryingToJump = false;
            checkJumpMultiplier = true;
            turnTimer = 0;
            canMove = true;
            canFlip = true;
            hasWallJump = true;
            canDash = false;
            wallJumpTimer = wallTimerSet;
            lastWallJumpDirection = -directionFacing;

        }
    }

    private void ApplyMovement()
    {
        if (!isClimbing)
        {
            // Air drag applies when airborne, not sliding, without input and not knocked back;
            // otherwise input times PlayerAbility.SpeedAbility sets horizontal speed outright, and
            // while canMove is false horizontal speed is left as it is.
            if (!IsGrounded && !isWallSliding && movementHorizontal == 0 && !knockBack)
            {
                rb.velocity = new Vector2(rb.velocity.x * airDragMultiplier, rb.velocity.y);
            }
            else if (canMove && !knockBack)
            {
                rb.velocity = new Vector2(Singleton<PlayerAbility>.Instance.SpeedAbility * movementHorizontal, rb.velocity.y);
            }
            if (isWallSliding)
            {
                // Limits the fall speed: with wallSlidingSpeed 5, a vertical velocity of -12
                // becomes -5.
                if (rb.velocity.y < -wallSlidingSpeed)
                {
                    rb.velocity = new Vector2(rb.velocity.x, -wallSlidingSpeed);
                }
            }


        }
        else
        {
            // Climbing zeroes horizontal speed and sets vertical speed from input in every physics
            // step.
            rb.velocity = new Vector2(0f, climbingSpeed * movementVertical);
        }
    }

    void ImproveSpeed(float amount)
    {

        if (SpeedCanBeImprove)
        {
            Singleton<PlayerAbility>.Instance.SpeedAbility += amount;
        }

    }

    //==================== UPDATE LES ANIMATIONS ================
    private void UpdateAnimations()
    {
        // The animator is fed actual velocity, not raw input.
        playerAnimation.RunFloat(Mathf.Abs(rb.velocity.x));
        playerAnimation.Ground(IsGrounded);
        playerAnimation.JumpSet(rb.velocity.y);
        playerAnimation.WallSlide(isWallSliding);
        playerAnimation.IsClimbing(isClimbing);
    }


    //===================== VERIFICATION POUR RETOURNER MY PLAYER ===================
    private void DisableFlip()
    {
        canFlip = false;
    }

    private void EnableFlip()
    {
        canFlip = true;
    }

    private void Flip()
    {
        // No flip while wall sliding, during the turn freeze or during knockback.
        if (!isWallSliding && canFlip && !knockBack)
        {
            directionFacing *= -1;
            isFacingRight = !isFacingRight;
            transform.Rotate(0f, 180f, 0f);
        }
    }

    public int GetFacingDirection()
    {
        return directionFacing;
    }

    /// <summary>
    /// direction is a sign for the push; setting knockBack blocks ApplyMovement's speed changes and
    /// Flip until CheckKnockaback clears it.
    /// </summary>
    public void KnockBack(int direction)
    {
        knockBack = true;
        knockBackStartTime = Time.time;
        rb.velocity = new Vector2(knockBackSpeed.x * direction, knockBackSpeed.y);
    }

    private void CheckKnockaback()
    {
        // Time.time is compared against the start time saved in KnockBack.
        if (Time.time >= knockBackStartTime + knockBackDuraction && knockBack)
        {
            knockBack = false;
            rb.velocity = new Vector2(0, rb.velocity.y);
        }
    }

    /// <summary>
    /// Turns gravity off and sets speed to facing × (SpeedAbility + dashSpeed), for example 20 + 10
    /// = 30, with no vertical speed. After dashDuration it restores gravity and zeroes horizontal
    /// speed, and after dashCoolDown it allows dashing again.
    /// </summary>
    IEnumerator MakeDash(float dashDuration, float dashCoolDown)
    {
        isDashing = true;
        playerAnimation.DashTrigger();
        canDash = false;
        rb.gravityScale = 0;

        rb.velocity = new Vector2(directionFacing * (Singleton<PlayerAbility>.Instance.SpeedAbility + dashSpeed), 0);
        yield return new WaitForSeconds(dashDuration);
        isDashing = false;
        rb.gravityScale = normalGravity;
        rb.velocity = new Vector2(0, rb.velocity.y);
        yield return new WaitForSeconds(dashCoolDown);
        canDash = true;
    }

    void FinishDash()
    {
        isDashing = false;
    }

    private void CheckSurrondings()
    {
        isGrounded = Physics2D.OverlapCircle(groundCheck.position, radius, whatIsTouched);
        isTouchingWall = Physics2D.Raycast(wallCheck.position, transform.right, wallDistance, whatIsTouched);
        isTouchingBox = Physics2D.Raycast(boxCheck.position, transform.right, boxDistance, whatIsBox);
    }

    private void Push()
    {
        // This is a global Physics2D setting: rays that start inside a collider, such as the
        // player's own, skip that collider for every later query.
        Physics2D.queriesStartInColliders = false;

        // Pressing E at a box joins its FixedJoint2D to the player's body; releasing E detaches it
        // even when no box is touched.
        if (isTouchingBox && Input.GetKeyDown(KeyCode.E))
        {
            box.GetComponent<FixedJoint2D>().enabled = true;
            box.GetComponent<FixedJoint2D>().connectedBody = GetComponent<Rigidbody2D>();
            box.GetComponent<BoxController>().isBeingPush = true;
        }
        else if (Input.GetKeyUp(KeyCode.E))
        {
            box.GetComponent<FixedJoint2D>().enabled = false;
            box.GetComponent<BoxController>().isBeingPush = false;
        }

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Parenting to a moving platform carries the player with it; on exit the parent is cleared
        // only if the object left is the current parent.
        if (collision.gameObject.CompareTag("MovingPlatform"))
        {
            transform.parent = collision.gameObject.transform;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.transform == transform.parent)
        {
            transform.parent = null;
        }
    }

    private void OnDrawGizmos()
    {
        // The gizmo lines always go along +x, whatever the player faces.
        Gizmos.DrawWireSphere(groundCheck.position, radius);
        Gizmos.DrawLine(wallCheck.position, new Vector3(wallCheck.position.x + wallDistance, wallCheck.position.y , wallCheck.position.z));
        Gizmos.color = Color.red;
        Gizmos.DrawLine(boxCheck.position, new Vector3(boxCheck.position.x + boxDistance, boxCheck.position.y, boxCheck.position.z));
    }
}
