/*
 * Lets a player who carries a key teleport by pressing E inside the door's trigger. On entry the
 * key's follow target is moved to the door, and the shared teleport range flag is switched on; on
 * exit it is switched off.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    private bool canTeleport = false;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Needs both the shared range flag and this door's own flag, so only the door the player
        // entered with a key reacts to E.
        if (Singleton<Teleportation>.Instance.InPortalRange && canTeleport) {
            if (Input.GetKeyDown(KeyCode.E)) {
                // The teleport coroutine runs on this door, so Unity stops it if the door is
                // disabled or destroyed.
                StartCoroutine(Singleton<Teleportation>.Instance.TeleportPlayer());
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.CompareTag("Player")) {
            // Without a key attached to the player, entering the trigger does nothing.
            if (Singleton<PlayerControllerImprovement>.Instance.keyFollow != null) {
                Singleton<PlayerControllerImprovement>.Instance.keyFollow.KeyPosition = transform;
                Singleton<Teleportation>.Instance.InPortalRange = true;
                canTeleport = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision) {
        if (collision.CompareTag("Player")) {
            canTeleport = false;
            Singleton<Teleportation>.Instance.InPortalRange = false;
        }
    }
}
