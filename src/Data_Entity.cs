/*
 * An enemy's shared tuning asset: health, stun, hop, the check distances and the layer masks that
 * Entity reads.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "EntityData", menuName = "Data/Entity Data/Base Data")]
public class Data_Entity : ScriptableObject
{
    public float maxHealth = 30f;
    public float stunResistance = 3f;
    public float stunRecoveryTime = 2f;
    public float damageHopSpeed = 3f;

    public float wallCheckDistance = 0.2f;
    public float ledgeCheckDistance = 0.4f;
    public float groundCheckRadius = 0.3f;

    public float minDistanceDetected = 3f;
    public float maxDistanceDetected = 4f;
    public float closeRangeAction = 1f;

    public GameObject hitParticle;

    public LayerMask whatIsTouched;
    public LayerMask whatIsPlayer;
}
