/*
 * Ranged attack tuning asset: a projectile prefab plus its damage, speed and travel distance, with
 * defaults 1, 12 and 5.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RangeAttackData", menuName = "Data/State Data/Range Attack Data")]
public class Data_RangeAttackState : ScriptableObject
{
    public GameObject projectile;

    public float projectileDamage = 1f;
    public float projectileSpeed = 12f;
    public float projectileDistanceTravel = 5f;
}
