/*
 * Potion that raises maximum mana, shown as endurance, by manaAmount through PlayerMana.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Potion Max Endurance")]
public class ItemPotionMaxEndurance : InventoryItems
{
    [Header("Potion Infos")]
    public float manaAmount;

    /// <summary>
    /// Nothing is upgraded and false comes back when CanUpgradeMaxMana is false.
    /// </summary>
    public override bool UseItem()
    {
        if (Inventor.Instance.PlayerMana.CanUpgradeMaxMana)
        {
            Inventor.Instance.PlayerMana.UpgradeMaxMana(manaAmount);
            return true;
        }

        return false;
    }

    public override string DescriptionItemCrafting()
    {
        return $"Improve By {manaAmount} Max Endurance";
    }
}
