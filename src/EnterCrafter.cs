/*
 * While the player stands in the trigger, pressing E opens the crafting panel; leaving closes it.
 */
using UnityEngine;

public class EnterCrafter : MonoBehaviour
{
    private bool isInRange = false;
    void Update()
    {
        // GetKeyDown is true only on the press frame, so holding E opens the panel once.
        if(isInRange && Input.GetKeyDown(KeyCode.E))
        {
            UIManagerSecond.Instance.OpenCraftingPanel();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            isInRange = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            isInRange = false;
            UIManagerSecond.Instance.CloseCraftingPanel();
        }
    }
}
