/*
 * Draws the inventory: Start makes one InventorySlot per Inventor slot from slotPrefab under
 * panel, each given its Index. DrawItemIventory shows a slot's icon and count, or hides them when
 * the slot holds no item. A click on a filled slot while none is held holds it in InitialIndex,
 * which InventorySlot.ClickSlot moves from; the held slot is let go once it is drawn empty.
 */
using UnityEngine;

public class InventoryUI : Singleton<InventoryUI>
{
    [SerializeField] private InventorySlot slotPrefab;
    [SerializeField] private Transform panel;

    private InventorySlot[] slots;

    public int InitialIndex { get; private set; } = -1;

    private void Start()
    {
        slots = new InventorySlot[Inventor.Instance.NumeroOfSlots];

        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = Instantiate(slotPrefab, panel);
            slots[i].Index = i;
            slots[i].ActivateSlot(false);
        }
    }

    public void DrawItemIventory(InventoryItems item, int quantity, int index)
    {
        if (item == null)
        {
            slots[index].ActivateSlot(false);

            if (index == InitialIndex)
            {
                InitialIndex = -1;
            }
            return;
        }

        slots[index].ActivateSlot(true);
        slots[index].UpdateSlot(item, quantity);
    }

    private void SlotAnswer(TypeOfInteraction type, int index)
    {
        if (type == TypeOfInteraction.CLICK && InitialIndex == -1 && Inventor.Instance.InventoryItems[index] != null)
        {
            InitialIndex = index;
        }
    }

    private void OnEnable()
    {
        InventorySlot.EvenInteraction += SlotAnswer;
    }

    private void OnDisable()
    {
        InventorySlot.EvenInteraction -= SlotAnswer;
    }
}
