/*
 * When a Player-tagged collider enters this trigger, plays the clip here, adds quantity of the
 * item to the inventory singleton, then destroys the pickup.
 */
using UnityEngine;

public class PickUpItems : MonoBehaviour {
    [Header("Configuration")]
    [SerializeField] private InventoryItems inventoryItems;
    [SerializeField] private int quantity;
    [SerializeField] private AudioClip audioClip;

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("Player")) {
            Singleton<AudioManager>.Instance.PlaySong(audioClip, transform.position);
            Singleton<Inventor>.Instance.AddItem(inventoryItems, quantity);
            Destroy(gameObject);
        }
    }
}
