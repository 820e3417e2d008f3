/*
 * Plain item asset with no effect, relying only on the base item behavior.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Item Single")]
public class Items : InventoryItems
{
}
