/*
 * Moves a UI element with the pointer while it is dragged and logs each pointer event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragDrop : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IDropHandler
{
    [SerializeField] private Canvas canvas;
    private RectTransform rectTransform;
    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log("On Begin drag");
    }

    public void OnDrag(PointerEventData eventData)
    {
        Debug.Log("On drag");
        // The pointer delta is in screen pixels, while anchoredPosition is in canvas units. For
        // example, a 10-pixel move on a canvas with scale factor 2 moves the element 5 units.
        rectTransform.anchoredPosition += eventData.delta / canvas.scaleFactor;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("On End drag");
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("Pointer down");
    }

    public void OnDrop(PointerEventData eventData)
    {
    }
}
