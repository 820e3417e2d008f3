/*
 * While a Player-tagged collider is in the trigger, pressing E opens the market panel; leaving
 * only clears the range flag and does not close the panel.
 */
using UnityEngine;

public class EnterMarketer : MonoBehaviour
{
    private bool isInRange = false;

    // Update is called once per frame
    void Update()
    {
        if (isInRange && Input.GetKeyDown(KeyCode.E))
        {
            UIManagerSecond.Instance.OpenMarketPanel();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            isInRange = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            isInRange = false;
        }
    }
}
