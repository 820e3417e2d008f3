/*
 * Ranged attack: TriggerAttack spawns the projectile at the attack point, facing as the point
 * faces, and shoots it.
 */
using UnityEngine;

public class RangeAttackState : AttackState
{
    protected Data_RangeAttackState rangeAttackState;

    public RangeAttackState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Transform attackPosition, Data_RangeAttackState rangeAttackState) : base(entity, stateMachine, animBoolName, attackPosition)
    {
        this.rangeAttackState = rangeAttackState;
    }

    public override void TriggerAttack()
    {
        GameObject projectile = Object.Instantiate(rangeAttackState.projectile, attackPosition.position, attackPosition.rotation);
        projectile.GetComponent<Projectile>().Shoot(rangeAttackState.projectileSpeed, rangeAttackState.projectileDistanceTravel, rangeAttackState.projectileDamage);
    }
}
