/*
 * Base asset for inventory items: holds shared display data and stack rules, and defines virtual
 * use, equip and remove hooks that each item kind overrides.
 */
using UnityEngine;

public enum TypeOfItem
{
    EMPTY,
    CONSUMABLE,
    EQUIPABLE,
    ONE_CLICK,
    SIMPLE,
}

public class InventoryItems : ScriptableObject
{
    [Header("Parameters")]
    public string ID;
    public new string name;
    public Sprite icon;
    [TextArea]

    public string description;
    [Header("Information")]
    public TypeOfItem typeOfItem;
    public bool isConsumable;
    public bool isAccumulable;
    public int maxAccumulation;

    [HideInInspector] public int quantity;
    /// <summary>
    /// Returns a fresh instance of this asset, so a changed quantity stays on the copy and not on
    /// the asset itself.
    /// </summary>
    public InventoryItems Copy()
    {
        return Instantiate<InventoryItems>(this);
    }

    public virtual bool UseItem()
    {
        return true;
    }

    public virtual void UseItem2() { }

    public virtual bool EquipItem()
    {
        return true;
    }

    public virtual bool RemoveItem()
    {
        return true;
    }

    public virtual string DescriptionItemCrafting()
    {
        return "";
    }

}
