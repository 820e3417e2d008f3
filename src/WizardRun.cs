/*
 * Animator state behaviour that makes the wizard run horizontally toward the player, and fires the
 * "Attack" trigger once the player is within attackRange.
 */
using UnityEngine;

public class WizardRun : StateMachineBehaviour
{
    private float speed = 10f;
    private Transform player;
    private Rigidbody2D rb;
    private Wizard wizard;
    private float attackRange = 5f;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The player is looked up by tag each time the state is entered.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        rb = animator.GetComponent<Rigidbody2D>();
        wizard = animator.GetComponent<Wizard>();
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The target keeps the wizard's own y, so the chase is horizontal only.
        var target = new Vector2(player.position.x, rb.position.y);
        // Each update moves it at most speed*fixedDeltaTime, which is 10 × 0.02 = 0.2 units at the
        // default fixed step.
        Vector2 newPos = Vector2.MoveTowards(rb.position, target, speed * Time.fixedDeltaTime);
        rb.MovePosition(newPos);

        if (Vector2.Distance(player.position, rb.position) <= attackRange)
        {
            animator.SetTrigger("Attack");
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Clearing the trigger on exit stops a trigger set during the run from firing the attack
        // again later.
        animator.ResetTrigger("Attack");
    }
}
