/*
 * Serializable shop entry pairing an item asset with its coin price in coast.
 */
using System;
using UnityEngine;

[Serializable]
public class SellItem
{
    public string name;
    public InventoryItems item;
    public int coast;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
