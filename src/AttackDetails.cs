/*
 * Groups an attack's hit position, health damage and stun damage.
 */
using UnityEngine;

public struct AttackDetails
{
    public Vector2 position;
    public float damageAmount;
    public float stunDamageAmount;
}
