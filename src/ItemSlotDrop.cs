/*
 * Snaps a dropped UI element onto this slot by copying the slot's anchoredPosition onto it. That
 * gives the same spot only when both elements share a parent and anchors.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemSlotDrop : MonoBehaviour, IDropHandler
{
    public void OnDrop(PointerEventData eventData)
    {
        Debug.Log("Drop handler");
        if (eventData.pointerDrag != null)
        {
            eventData.pointerDrag.GetComponent<RectTransform>().anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
        }
    }
}
