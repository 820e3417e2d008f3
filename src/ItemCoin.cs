/*
 * Coin pack item: using it adds CoinAmount coins through the CoinManager reached from Inventor.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Coin Pack")]
public class ItemCoin : InventoryItems
{
    [Header("Potion Infos")]
    public int CoinAmount;

    /// <summary>
    /// Returns false and adds nothing while CanAddCoin is false.
    /// </summary>
    public override bool UseItem()
    {
        if (Inventor.Instance.CoinManager.CanAddCoin)
        {
            Inventor.Instance.CoinManager.AddCoin(CoinAmount);
            return true;
        }

        return false;
    }

    public override string DescriptionItemCrafting()
    {
        return $"Add {CoinAmount} coin";
    }
}
