/*
 * Launches the player upward on contact by adding an instant impulse to its Rigidbody2D.
 */
using UnityEngine;

public class JumpPad : MonoBehaviour
{
    [SerializeField] private float bounceForce = 55f;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // An impulse changes velocity by force over mass, so a player of mass 1 gains 55
            // units/s upward.
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * bounceForce, ForceMode2D.Impulse);
        }
    }
}
