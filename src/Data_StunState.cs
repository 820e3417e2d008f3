/*
 * Stun tuning asset: a knockback angle plus knockback speed, knockback duration and total stun
 * time, with defaults 20, 0.2 and 3.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "StunData", menuName = "Data/State Data/Stun Data")]
public class Data_StunState : ScriptableObject
{
    public Vector2 stunKnockBackAngle;

    public float stunTime = 3f;
    public float stunKnockbackTime = 0.2f;
    public float stunKnockbackSpeed = 20f;
}
