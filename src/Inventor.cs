/*
 * Holds the player's inventory as a fixed array of slots, each null or an InventoryItems with its
 * own quantity, and calls InventoryUI's DrawItemIventory after every slot change to keep the
 * display in step. AddItem fills existing stacks of the same ID before opening new slots and
 * recurses on any overflow. ConsumeItem, UseItem and RemoveItem take one unit at a time through
 * DeleteItem. Slot clicks reach SlotAnswer through the static InventorySlot.EvenInteraction event,
 * which is subscribed while the component is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Inventor : Singleton<Inventor>
{
    public static Inventor instance;
    [SerializeField]
    private int numberSlot;
    [SerializeField]
    private PlayerLife playerLife;
    [SerializeField]
    private PlayerCombatController2 playerCombatController2;
    [SerializeField]
    private PlayerAbility playerAbility;
    [SerializeField]
    private PlayerMana playerMana;
    [SerializeField]
    private CoinManager coinManager;

    [Header("Item")]
    [SerializeField]
    private InventoryItems[] inventoryItemsArray;

    public int NumeroOfSlots
    {
        get
        {
            return numberSlot;
        }
    }

    public InventoryItems[] InventoryItems
    {
        get
        {
            return inventoryItemsArray;
        }
    }

    public PlayerLife PlayerLife
    {
        get
        {
            return playerLife;
        }
    }
    public PlayerCombatController2 PlayerCombatController2
    {
        get
        {
            return playerCombatController2;
        }
    }
    public PlayerAbility PlayerAbility
    {
        get
        {
            return playerAbility;
        }
    }
    public PlayerMana PlayerMana
    {
        get
        {
            return playerMana;
        }
    }
    public CoinManager CoinManager
    {
        get
        {
            return coinManager;
        }
    }

    void Start()
    {
        // The array is rebuilt here with every slot null, replacing any array set in the
        // inspector; its length is numberSlot.
        inventoryItemsArray = new InventoryItems[numberSlot];
    }

    /// <summary>
    /// Puts units into the first same-ID stack that is below maxAccumulation, or else into the
    /// first empty slot, at most maxAccumulation per slot. It recurses with whatever is left. With
    /// maxAccumulation 10, a stack of 8 plus 5 becomes 10, and the 3 left over go to a new slot.
    /// Adding 25 to an empty inventory gives stacks of 10, 10 and 5.
    /// </summary>
    public void AddItem(InventoryItems itemsToAdd, int quantity)
    {
        if (itemsToAdd == null)
        {
            return;
        }

        List<int> itemsIndex = CheckExistItem(itemsToAdd.ID);

        if (itemsToAdd.isAccumulable && itemsIndex.Count > 0)
        {

            for (int i = 0; i < itemsIndex.Count; i++)
            {
                // Only the first stack with room takes the units; full stacks are passed over.
                if (inventoryItemsArray[itemsIndex[i]].quantity < itemsToAdd.maxAccumulation)
                {

                    inventoryItemsArray[itemsIndex[i]].quantity += quantity;

                    if (inventoryItemsArray[itemsIndex[i]].quantity > itemsToAdd.maxAccumulation)
                    {
                        // restItems is the overflow: 13 in a stack capped at 10 leaves 3. The
                        // recursion places those 3 before this slot is redrawn.
                        int restItems = inventoryItemsArray[itemsIndex[i]].quantity - itemsToAdd.maxAccumulation;
                        inventoryItemsArray[itemsIndex[i]].quantity = itemsToAdd.maxAccumulation;
                        AddItem(itemsToAdd, restItems);
                    }

                    InventoryUI.Instance.DrawItemIventory(itemsToAdd, inventoryItemsArray[itemsIndex[i]].quantity, itemsIndex[i]);
                    return;
                }
            }
        }

        // This point is reached only when the item does not stack or no stack had room. A zero or
        // negative amount then adds nothing.
        if (quantity <= 0)
        {
            return;
        }

        // Large amounts are split into full stacks, one new slot per recursion.
        if (quantity > itemsToAdd.maxAccumulation)
        {
            AddItemInSlot(itemsToAdd, itemsToAdd.maxAccumulation);
            quantity -= itemsToAdd.maxAccumulation;
            AddItem(itemsToAdd, quantity);
            return;
        }
        else
        {
            AddItemInSlot(itemsToAdd, quantity);
            return;
        }
    }


    /// <summary>
    /// Returns the indexes of slots holding the ID in ascending order and skips empty slots. An
    /// empty list means the item is absent.
    /// </summary>
    List<int> CheckExistItem(string id)
    {

        List<int> itemsIndex = new List<int>();

        for (int i = 0; i < inventoryItemsArray.Length; i++)
        {
            if (inventoryItemsArray[i] != null && inventoryItemsArray[i].ID == id)
            {
                itemsIndex.Add(i);
            }
        }

        return itemsIndex;
    }

    public int GetQuantityItems(string idItem)
    {
        List<int> itemsIndex = CheckExistItem(idItem); //Going to look for the indexes of the items with the same ID in the inventory
        int quantity = 0; //This variable is for sum all quantities of the ID specific

        foreach (int index in itemsIndex)
        {
            if (inventoryItemsArray[index].ID == idItem)
            {
                quantity += inventoryItemsArray[index].quantity; //For each item with the same ID, his quantity is added to the`quantity` variable
            }
        }

        return quantity; //This returns the sum of all the items with the same ID (e.g.: 5 GREEN_POTION + 10 GREEN_POTION = 15)
    }

    public void ConsumeItem(string idItem)
    {
        List<int> itemsIndex = CheckExistItem(idItem);

        if (itemsIndex.Count > 0)
        {
            // Takes one unit from the highest-indexed matching slot, so the last stack empties
            // first.
            DeleteItem(itemsIndex[itemsIndex.Count - 1]);
        }
    }

    void AddItemInSlot(InventoryItems inventoryItems, int quantity)
    {
        // Uses the first null slot. If every slot is taken, nothing is stored or drawn.
        for (int i = 0; i < inventoryItemsArray.Length; i++)
        {
            if (inventoryItemsArray[i] == null)
            {
                inventoryItemsArray[i] = inventoryItems.Copy();
                inventoryItemsArray[i].quantity = quantity;
                InventoryUI.Instance.DrawItemIventory(inventoryItems, quantity, i);
                return;
            }
        }
    }

    void DeleteItem(int index)
    {

        // Removes exactly one unit. A slot that reaches zero is set to null and drawn empty.
        inventoryItemsArray[index].quantity--;


        if (inventoryItemsArray[index].quantity <= 0)
        {
            inventoryItemsArray[index].quantity = 0;
            inventoryItemsArray[index] = null;
            InventoryUI.Instance.DrawItemIventory(null, 0, index);
        }
        else
        {
            InventoryUI.Instance.DrawItemIventory(inventoryItemsArray[index], inventoryItemsArray[index].quantity, index);
        }

    }

    public void MoveItem(int initialIndex, int finalIndex)
    {
        // A move happens only from a filled slot into an empty one, so swaps and merges are
        // refused. Both indexes must lie within the array.
        if (inventoryItemsArray[initialIndex] == null || inventoryItemsArray[finalIndex] != null)
        {
            return;
        }

        InventoryItems items = inventoryItemsArray[initialIndex].Copy();

        inventoryItemsArray[finalIndex] = items;
        // The destination is filled and drawn before the source is cleared and drawn empty.
        InventoryUI.Instance.DrawItemIventory(items, items.quantity, finalIndex);

        inventoryItemsArray[initialIndex] = null;
        InventoryUI.Instance.DrawItemIventory(null, 0, initialIndex);

    }

    /// <summary>
    /// This is reached only through SlotAnswer. A unit is removed only when the item's own UseItem
    /// returns true, so a failed use costs nothing.
    /// </summary>
    void UseItem(int index)
    {

        if (inventoryItemsArray[index] == null)
            return;

        bool correctlyUse = inventoryItemsArray[index].UseItem();
        inventoryItemsArray[index].UseItem2();

        if (correctlyUse)
            DeleteItem(index);
    }

    public void RemoveItem(int index)
    {
        DeleteItem(index);
    }

    public void SlotAnswer(TypeOfInteraction type, int index)
    {
        switch (type)
        {
            case TypeOfInteraction.USE:
                {
                    UseItem(index);
                }
                break;

            case TypeOfInteraction.REMOVE:
                {
                    DeleteItem(index);
                }
                break;

            // EQUIP and any other interaction are accepted but change nothing.
            case TypeOfInteraction.EQUIP:
                break;

            default: break;
        }
    }

    private void OnEnable()
    {
        // The event is static, so OnDisable removes the subscription to stop a disabled inventory
        // from still answering slot clicks.
        InventorySlot.EvenInteraction += SlotAnswer;
    }
    private void OnDisable()
    {
        InventorySlot.EvenInteraction -= SlotAnswer;
    }

}
