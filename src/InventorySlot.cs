/*
 * One inventory cell in the UI: it draws an item icon and count, and reports click, use and remove
 * actions through a static event keyed by its Index. A click also asks Inventor to move the item
 * from the slot held in InventoryUI's InitialIndex to this one.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InventorySlot : MonoBehaviour
{
    public static Action<TypeOfInteraction, int> EvenInteraction;

    public int Index { get; set; }
    public int IndexInGame { get; set; }
    [SerializeField] private Image itemIcone;
    [SerializeField] private GameObject backgroundQuantity;
    [SerializeField] private TextMeshProUGUI quantityTMP; 

    private Button button;

    private void Awake()
    {
        button = GetComponent<Button>();
    }

    public void UpdateSlot(InventoryItems items, int quantity)
    {
        itemIcone.sprite = items.icon;
        quantityTMP.text = quantity.ToString();
    }


    public void ActivateSlot(bool state)
    {
        itemIcone.gameObject.SetActive(state);
        backgroundQuantity.SetActive(state);
    }

    public void SelectSlot()
    {
        button.Select();
    }

    public void ClickSlot()
    {
        EvenInteraction?.Invoke(TypeOfInteraction.CLICK, Index);

        // -1 means no source slot is held, and clicking the source slot itself moves nothing.
        if(InventoryUI.Instance.InitialIndex != -1 && InventoryUI.Instance.InitialIndex != Index)
        {
            Inventor.Instance.MoveItem(InventoryUI.Instance.InitialIndex, Index);
        }
    }

    public void UseItemSlot()
    {
        // The event is raised only when Inventor holds an item at this Index, so empty cells send
        // no USE action.
        if (Inventor.Instance.InventoryItems[Index] != null)
        {
            EvenInteraction?.Invoke(TypeOfInteraction.USE, Index);
        }
    }

    public void RemoveItem()
    {
        if (Inventor.Instance.InventoryItems[Index] != null)
        {
            EvenInteraction?.Invoke(TypeOfInteraction.REMOVE, Index);
        }
    }
}
