/*
 * Holds the two particle prefabs that DeadState.Enter spawns; both must be assigned, since Enter
 * reads each prefab's rotation.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DeadData", menuName = "Data/State Data/Dead Data")]
public class Data_DeadState : ScriptableObject
{
    public GameObject deathChunckParticle;
    public GameObject deathBloodParticle;
}
