/*
 * Melee attack: TriggerAttack sends "Damage" to every player collider within attackRadius of the
 * attack point.
 */
using UnityEngine;

public class MeleeAttackState : AttackState
{
    protected Data_MeleeAttack meleeAttack;

    public MeleeAttackState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Transform attackPosition, Data_MeleeAttack meleeAttack) : base(entity, stateMachine, animBoolName, attackPosition)
    {
        this.meleeAttack = meleeAttack;
    }

    public override void TriggerAttack()
    {
        AttackDetails attackDetails = new AttackDetails();
        attackDetails.damageAmount = meleeAttack.attaqueDamage;
        // The position is the body's, not the attack point's, so the receiver learns where the hit
        // came from.
        attackDetails.position = entity.AliveGO.transform.position;

        // Only colliders on the meleeAttack.whatIsPlayer layers count. A player with two colliders
        // inside the circle is listed twice and so gets Damage twice.
        Collider2D[] detectedObjects = Physics2D.OverlapCircleAll(attackPosition.position, meleeAttack.attackRadius, meleeAttack.whatIsPlayer);
        foreach (Collider2D collider in detectedObjects)
        {
            // SendMessage calls Damage on each script of that object that declares it.
            collider.transform.SendMessage("Damage", attackDetails);
        }
    }
}
