/*
 * Fills the shop panel at start: one MarketItem prefab copy is created under panelHolder for each
 * SellItem in itemsAvalaibles, in array order, and configured with it. An empty array leaves the
 * panel empty.
 */
using UnityEngine;

public class MarketManager : MonoBehaviour
{
    [Header("Config")]
    [SerializeField] private MarketItem sellItemPrefabs;
    [SerializeField] private Transform panelHolder;

    [Header("Item")]
    [SerializeField] private SellItem[] itemsAvalaibles;
    void Start()
    {
        LoadItemInSell();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void LoadItemInSell()
    {
        for (int i = 0; i < itemsAvalaibles.Length; i++)
        {
            MarketItem sell = Instantiate<MarketItem>(sellItemPrefabs, panelHolder);
            sell.ConfigItemInSell(itemsAvalaibles[i]);
        }
    }
}
