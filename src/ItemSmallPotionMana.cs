/*
 * Potion that adds ManaAmount to current mana through PlayerMana, the same effect as the
 * current-endurance potion.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Potion Small Mana")]
public class ItemSmallPotionMana : InventoryItems
{
    [Header("Potion Infos")]
    public float ManaAmount;

    /// <summary>
    /// Returns false with no mana added when CanBeRestoreMana is false.
    /// </summary>
    public override bool UseItem()
    {
        if (Inventor.Instance.PlayerMana.CanBeRestoreMana)
        {
            Inventor.Instance.PlayerMana.AddMana(ManaAmount);
            return true;
        }

        return false;
    }

    public override string DescriptionItemCrafting()
    {
        return $"Add {ManaAmount} on current Mana";
    }
}
