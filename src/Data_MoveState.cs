/*
 * Movement tuning asset holding one speed, default 5, for the insect's move state.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "MoveData", menuName = "Data/State Data/Move Data")]
public class Data_MoveState : ScriptableObject
{
    public float speed = 5f;
}
