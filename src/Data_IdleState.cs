/*
 * Idle tuning asset with a minimum and maximum idle time, defaulting to 1 and 2, passed to the
 * insect's idle state.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IdleData", menuName = "Data/State Data/Idle Data")]
public class Data_IdleState : ScriptableObject
{
    public float minIdleTime = 1f;
    public float maxIdleTime = 2f;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
}
