/*
 * A MonoBehaviour whose Start and Update bodies are empty, so it adds no behavior where attached.
 */
using UnityEngine;

public class Data_AttackState : MonoBehaviour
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
