/*
 * Lets the player drop through one-way platforms. The collision callbacks remember the
 * OneWayPlatform-tagged object being touched, and pressing S or Down while one is remembered
 * starts a coroutine that ignores collisions between the player's box collider and that platform
 * for minWait seconds.
 */
using System.Collections;
using UnityEngine;

public class PlatformOneWay : MonoBehaviour {
    private GameObject currentPlatform;
    [SerializeField] private BoxCollider2D playerCollider;
    private float minWait =0.25f;

    void Start() {

    }

    void Update() {
        CheckInput();
    }

    void CheckInput() {
        if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow)) {
            if(currentPlatform != null) {
                StartCoroutine(DisableCollision());
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision) {
        if(collision.gameObject.CompareTag("OneWayPlatform")) {
            currentPlatform = collision.gameObject;
        }
    }

    private void OnCollisionExit2D(Collision2D collision) {
        if(collision.gameObject.CompareTag("OneWayPlatform")) {
            currentPlatform = null;
        }
    }

    IEnumerator DisableCollision() {
        // The collider is kept in a local, so collision is restored even after OnCollisionExit2D
        // clears currentPlatform during the wait.
        BoxCollider2D platform = currentPlatform.GetComponent<BoxCollider2D>();

        Physics2D.IgnoreCollision(playerCollider, platform);
        yield return new WaitForSeconds(minWait);
        Physics2D.IgnoreCollision(playerCollider, platform, false);
    }
}
