/*
 * Dodge tuning asset holding a launch angle plus speed, duration and cooldown, with defaults 5,
 * 0.2 and 2.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "New Dodge State Data", menuName = "Data/State Data/Dodge Data")]
public class Data_DodgeState : ScriptableObject
{
    public Vector2 dodgeAngle;
    public float dodgeSpeed = 5f;
    public float dodgeTime = 0.2f;
    public float dodgeCoolDown = 2f;
}
