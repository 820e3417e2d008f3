/*
 * Melee tuning asset: a player layer mask, attack damage, and attackRadius, which Insect also
 * draws as a gizmo.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "MeleeAttackData", menuName = "Data/State Data/Melee Data")]
public class Data_MeleeAttack : ScriptableObject
{
    public LayerMask whatIsPlayer;

    public float attackRadius = 0.5f;
    public float attaqueDamage = 1f;
}
