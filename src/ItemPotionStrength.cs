/*
 * Potion that raises attack damage by amount through PlayerCombatController2.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/PotionStrenght")]
public class ItemPotionStrength : InventoryItems
{
    [Header("Potion Infos")]
    public int amount;

    /// <summary>
    /// Has no condition check, so it applies the bonus and returns true on every use.
    /// </summary>
    public override bool UseItem()
    {
        Inventor.Instance.PlayerCombatController2.ImproveAttackDamage(amount);
        return true;
    }

    public override string DescriptionItemCrafting()
    {
        return $"Give {amount} damage";
    }
}
