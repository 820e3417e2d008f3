/*
 * Acts as a UI drop target that exposes its first child as its item and, while empty, takes the
 * element being dragged as its child.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Slots : MonoBehaviour, IDropHandler
{
    public GameObject item
    {
        get
        {
            if(transform.childCount > 0)
            {
                return transform.GetChild(0).gameObject;
            }

            return null;
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
        // An occupied slot ignores the drop, so the dragged element keeps its old parent.
        if(!item)
        {
            DragHandler.item.transform.SetParent(transform);
        }

       
        
    }
}
