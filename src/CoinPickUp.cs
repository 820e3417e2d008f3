/*
 * When the player touches a pickup, it adds its coin amount, plays its sound where it stood and
 * destroys itself. The sound is played on a separate temporary object, so it keeps playing after
 * the pickup is gone.
 */
using UnityEngine;

public class CoinPickUp : MonoBehaviour
{
    [SerializeField] private AudioClip audioClip;
    [SerializeField] private int amount = 50;

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.CompareTag("Player")) {
            Singleton<CoinManager>.Instance.AddCoin(amount);
            Singleton<AudioManager>.Instance.PlaySong(audioClip, transform.position);
            Destroy(gameObject);
        }
    }
}
