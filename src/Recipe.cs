/*
 * One crafting recipe: exactly two material types with required amounts, plus one result item and
 * how many of it are produced.
 */
using UnityEngine;

[System.Serializable]
public class Recipe
{
    public string name;

    [Header("1st Material")]
    public InventoryItems item1;
    public int item1QuantityRequirement;

    [Header("2nd Material")]
    public InventoryItems item2;
    public int item2QuantityRequirement;

    [Header("Result")]
    public InventoryItems itemResult;
    public int itemResultQuantity;
}
