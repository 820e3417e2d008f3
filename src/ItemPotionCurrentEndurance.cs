/*
 * Potion that restores ManaAmount of current mana through PlayerMana; its text calls this
 * endurance.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Potion Current Endurance")]
public class ItemPotionCurrentEndurance : InventoryItems
{
    [Header("Potion Infos")]
    public float ManaAmount;

    /// <summary>
    /// When CanBeRestoreMana is false nothing is added and false is returned.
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
        return $"Improve By {ManaAmount} Current Endurance";
    }
}
