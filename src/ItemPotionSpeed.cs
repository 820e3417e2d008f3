/*
 * Potion that adds GiveSpeed to the player's speed through PlayerAbility.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Potion Speed")]
public class ItemPotionSpeed : InventoryItems
{
    public int GiveSpeed;

    /// <summary>
    /// Returns false and leaves speed unchanged when CanImproveSpeed is false.
    /// </summary>
    public override bool UseItem()
    {
        if (Inventor.Instance.PlayerAbility.CanImproveSpeed)
        {
            Inventor.Instance.PlayerAbility.AddSpeed(GiveSpeed);
            return true;
        }

        return false;
    }

    public override string DescriptionItemCrafting()
    {
        return $"Give {GiveSpeed} speed";
    }
}
