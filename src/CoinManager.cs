/*
 * Keeps the player's coin total and writes every change to PlayerPrefs under one key.
 */
using UnityEngine;

public class CoinManager : Singleton<CoinManager>
{
    private int maxCoin = 10000000;
    [SerializeField] private int coinTest;
    private string KEY_COIN = "MY_COIN";
    
    public int CoinTotal { 
        get => coinTest;
        private set => coinTest = value;
    }

    /// <summary>
    /// AddCoin does not check this limit; callers have to test it themselves.
    /// </summary>
    public bool CanAddCoin { get => CoinTotal < maxCoin; }

    // Start is called before the first frame update
    void Start()
    {
        // The saved key is deleted before loading, so GetInt falls back to the inspector value
        // coinTest. Coins from earlier sessions are therefore not carried into this one.
        PlayerPrefs.DeleteKey(KEY_COIN);
        coinTest = CoinTotal;
        LoadCoin();
    }

    private void LoadCoin() {
        CoinTotal = PlayerPrefs.GetInt(KEY_COIN, coinTest);
    }

    public void AddCoin(int quantity) {
        CoinTotal += quantity;
        PlayerPrefs.SetInt(KEY_COIN, CoinTotal);
        PlayerPrefs.Save();
    }

    public void RemoveCoin(int quantity) {
        // A removal larger than the total is ignored. A removal equal to the total is allowed and
        // brings it to 0.
        if (quantity > CoinTotal) {
            return;
        } else {
            CoinTotal -= quantity;
            PlayerPrefs.SetInt(KEY_COIN, CoinTotal);
            PlayerPrefs.Save();
        }
    }

    public int GetCoin() {
        return coinTest;
    }
}
