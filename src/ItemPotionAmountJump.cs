/*
 * Potion that gives the player AmountJump extra jumps through PlayerAbility, with a matching
 * crafting description.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Potion Amount Jump")]
public class ItemPotionAmountJump : InventoryItems
{
    [Header("Potion Infos")]
    public int AmountJump;

    /// <summary>
    /// Returns false, leaving the jump count unchanged, when CanImproveJumpAmount is false.
    /// </summary>
    public override bool UseItem()
    {

        if (Inventor.Instance.PlayerAbility.CanImproveJumpAmount)
        {
            Inventor.Instance.PlayerAbility.AddJumpAmount(AmountJump);
            return true;
        }

        return false;
    }

    public override string DescriptionItemCrafting()
    {
        return $"Give {AmountJump} jump";
    }
}
