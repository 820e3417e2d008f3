/*
 * Potion that grants XPAmount experience through PlayerAbility in UseItem2, while UseItem keeps
 * the base result of true.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Potion XP")]
public class ItemXP : InventoryItems
{
    [Header("Potion Infos")]
    public int XPAmount;

    public override void UseItem2()
    {
        Inventor.Instance.PlayerAbility.AddXp(XPAmount);
    }
}
