/*
 * Potion that raises maximum life by LifeAmount through PlayerLife, not current life.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Potion Max Life")]
public class ItemPotionLife : InventoryItems
{
    [Header("Potion Infos")]
    public float LifeAmount;

    /// <summary>
    /// Returns false without upgrading while CanUpgradeMaxLife is false; otherwise upgrades and
    /// returns true.
    /// </summary>
    public override bool UseItem()
    {
        if(Inventor.Instance.PlayerLife.CanUpgradeMaxLife)
        {
            Inventor.Instance.PlayerLife.UpgradeMaxLife(LifeAmount);
            return true;
        }

        return false;
    }

    public override string DescriptionItemCrafting()
    {
        return $"Upgrade by {LifeAmount} max life";
    }
}
