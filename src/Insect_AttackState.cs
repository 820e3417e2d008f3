/*
 * A MonoBehaviour whose Start and Update bodies are empty, so attaching it adds no behavior.
 */
using UnityEngine;

public class Insect_AttackState : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
