/*
 * While a "Player"-tagged collider is inside this trigger, pressing E starts a coroutine that
 * waits one second and then moves the player to the portal object's position. The player transform
 * is looked up by tag once in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Teleportation : Singleton<Teleportation>
{
    [SerializeField] GameObject portal;
    private bool inPortalRange;

    Transform player;
    public bool InPortalRange { get { return inPortalRange; } set { inPortalRange = value; } }

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (inPortalRange && Input.GetKeyDown(KeyCode.E))
        {
            // Each press starts its own coroutine, so several presses within the second move the
            // player several times to the same spot.
            StartCoroutine(TeleportPlayer());
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            inPortalRange = true;
        }
    }

    public IEnumerator TeleportPlayer()
    {
        yield return new WaitForSeconds(1);
        // Building a Vector2 sets the player's z position to 0.
        player.position = new Vector2(portal.transform.position.x, portal.transform.position.y);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {

        if (collision.CompareTag("Player"))
        {
            inPortalRange = false;
        }
    }
}
