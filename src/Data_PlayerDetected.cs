/*
 * Player-detected tuning asset holding one time value, default 1.5, for the detected state.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PlayerDetectedData", menuName = "Data/State Data/Player Detected State")]
public class Data_PlayerDetected : ScriptableObject
{
    public float longRangeActionTime = 1.5f;
}
