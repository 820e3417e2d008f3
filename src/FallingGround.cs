/*
 * Turns a platform into one that falls after the player touches it: shortly afterwards its body
 * becomes dynamic, and it is destroyed a few seconds after contact.
 */
using UnityEngine;

public class FallingGround : MonoBehaviour
{
    private float minDrop = 0.05f;
    private float minDestroy = 2.5f;

    private Rigidbody2D rb;

    private PlatformEffector2D platformEffector2;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Invoke finds Drop by name, so renaming Drop breaks the fall. Each player contact
            // schedules another Drop and another Destroy.
            Invoke("Drop", minDrop);

            Destroy(gameObject, minDestroy);
        }
    }

    private void Drop()
    {
        rb.isKinematic = false;
    }
}
