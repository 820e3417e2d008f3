/*
 * Potion that raises damage by DamageAmount through PlayerAbility, and describes that bonus for
 * crafting.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Potion Damage")]
public class ItemPotionDamage : InventoryItems
{
    public int DamageAmount;

    /// <summary>
    /// Gives false and changes nothing when CanImproveDamageAmount is false.
    /// </summary>
    public override bool UseItem()
    {
        if (Inventor.Instance.PlayerAbility.CanImproveDamageAmount)
        {
            Inventor.Instance.PlayerAbility.AddDamageAmount(DamageAmount);
            return true;
        }

        return false;
    }

    public override string DescriptionItemCrafting()
    {
        return $"Improve {DamageAmount} Damage";
    }
}
