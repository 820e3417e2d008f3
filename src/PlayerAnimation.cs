/*
 * Forwards movement and combat states to the Animator on this object. Continuous states go as bool
 * and float parameters and one-off actions as triggers. The Animator is fetched in Start, so calls
 * take effect only after that.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {
    private Animator animator;

    private void Start() {
        animator = GetComponent<Animator>();
    }

    public void Run(bool isRunning) {
        animator.SetBool("isRunning", isRunning);
    }
    public void RunFloat(float xVelocity) {
        animator.SetFloat("xVelocity", xVelocity);
    }
    public void Ground(bool isGrounded) {
        animator.SetBool("isGrounded", isGrounded);
    }
    public void JumpSet(float jump) {
        // Vertical velocity is clamped to -1..1 before it reaches the parameter, so a jump speed
        // of 7.3 is sent as 1.
        animator.SetFloat("yVelocity", Mathf.Clamp(jump, -1f, 1f));
    }
    public void Jump(bool isJumping) {
        animator.SetBool("isJumping", isJumping);
    }
    public void WallSlide(bool isWallSlide) {
        animator.SetBool("isWallSliding", isWallSlide);
    }
    public void Dash(bool isDashing) {
        animator.SetBool("isDashing", isDashing);
    }
    public void IsClimbing(bool isClimbing) {
        animator.SetBool("isClimbing", isClimbing);
    }
    public void IsSliding(bool isSliding) {
        animator.SetBool("isSliding", isSliding);
    }
    public void Death() {
        animator.SetTrigger("isDead");
    }
    public void DashTrigger() {
        animator.SetTrigger("dashTrigger");
    }
    public void SlideTrigger() {
        animator.SetTrigger("slideTrigger");
    }
    public void AttackTrigger() {
        animator.SetTrigger("attack");
    }
    public void DashAttackTrigger() {
        animator.SetTrigger("dashAttack");
    }

}
