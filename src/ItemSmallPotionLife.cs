/*
 * Potion that heals current life by HealthRestore through PlayerLife, unlike the max-life potion.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Potion Small Potion Life")]
public class ItemSmallPotionLife : InventoryItems
{
    [Header("Potion Infos")]
    public float HealthRestore;

    /// <summary>
    /// Heals and returns true only when CanBeHeal holds; otherwise returns false.
    /// </summary>
    public override bool UseItem()
    {
        if(Inventor.Instance.PlayerLife.CanBeHeal)
        {
            Inventor.Instance.PlayerLife.RestoreLife(HealthRestore);
            return true;
        }

        return false;
    }

    public override string DescriptionItemCrafting()
    {
        return $"Give {HealthRestore} on current life";
    }
}
