/*
 * Trigger zone that kills the player: any collider tagged Player entering it calls
 * PlayerLife.Instance.Die. Other colliders are ignored.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            PlayerLife.Instance.Die();
        }    
    }
}
