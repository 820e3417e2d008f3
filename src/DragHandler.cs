/*
 * Lets a UI element be dragged with the mouse and publishes it in the static item field so that a
 * Slots drop target can take it. When the drag ends, the element goes back to its start position
 * unless a slot took it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static GameObject item;

    private Vector3 startPosition;

    private Transform startParent;

    public void OnBeginDrag(PointerEventData eventData)
    {
        item = gameObject;

        startPosition = transform.position;
        startParent = transform.parent;
        // Turning off raycast blocking lets the pointer reach the slot under the dragged element,
        // so that slot receives OnDrop.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = Input.mousePosition;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The event system calls OnDrop on the target before OnEndDrag here, so Slots reads item
        // before it is cleared.
        item = null;
        GetComponent<CanvasGroup>().blocksRaycasts = true;

        if(transform.parent == startParent)
        {
           transform.position = startPosition;
        }
        
    }
}
