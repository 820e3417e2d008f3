/*
 * Search tuning asset for the insect's look-for-player state: a turn count and a time between
 * turns, both defaulting to 2.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LookForPlayerChargeData", menuName = "Data/State Data/Player Look For State")]
public class Data_LookForPlayer : ScriptableObject
{
    public int amoutOfTurns = 2;
    public float timeBetweenTurn = 2f;
}
