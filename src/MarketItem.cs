/*
 * One shop entry: shows an item's icon, name and price, lets the player change how many to buy,
 * and on purchase takes coins from CoinManager and hands the items to Inventor. Quantity and price
 * are kept in fields and written to the text every frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MarketItem : MonoBehaviour
{
    [Header("Configuration")]
    [SerializeField] private Image itemIcon;
    [SerializeField] private TextMeshProUGUI itemName;
    [SerializeField] private TextMeshProUGUI itemPrice;

    [SerializeField] private TextMeshProUGUI quantityCompar;

    public SellItem ItemLoad { get; private set; }
    private int quantity;
    private int initialPrice;
    private int currentPrice;

    // Update is called once per frame
    void Update()
    {
        quantityCompar.text = quantity.ToString();
        itemPrice.text = currentPrice.ToString();
    }

    public void ConfigItemInSell(SellItem sellItem)
    {
        ItemLoad = sellItem;

        itemIcon.sprite = sellItem.item.icon;
        itemName.text = sellItem.item.name;
        itemPrice.text = sellItem.coast.ToString();

        quantity = 1;
        initialPrice = sellItem.coast;
        currentPrice = sellItem.coast;

    }

    public void BuyItem()
    {
        if (CoinManager.Instance.CoinTotal >= currentPrice)
        {
            Inventor.Instance.AddItem(ItemLoad.item, quantity);
            CoinManager.Instance.RemoveCoin(currentPrice);

            // After a purchase the entry resets to one unit at the base price.
            quantity = 1;
            currentPrice = initialPrice;
        }
    }

    public void AddItemToSell()
    {
        // Quantity only rises when one more unit is affordable: price 10, quantity 2 and 25 coins
        // gives 30, so quantity stays 2.
        int valueTotal = initialPrice * (quantity + 1);

        if (CoinManager.Instance.CoinTotal >= valueTotal)
        {
            quantity++;

            currentPrice = initialPrice * quantity;
        }
    }

    public void SubstractItemToBuy()
    {
        if (quantity == 1)
        {
            return;
        }

        quantity--;

        currentPrice = initialPrice * quantity;
    }
}
