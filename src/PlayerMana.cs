/*
 * Holds mana, adds regenPerSecond once a second while PlayerLife health is above zero, and sends
 * each change to UIManagerSecond's mana bar. Each frame it also sets PlayerAbility.SpeedAbility
 * from SpeedTemp: half when mana is 20 or less, full when it is 20 or more.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMana : Singleton<PlayerMana>
{
    [SerializeField] float currentMana;
    [SerializeField] private float maxMana;
    [SerializeField] private float regenPerSecond;

    PlayerLife playerLife;

    public float CurrentMana { get { return currentMana; } set { currentMana = value; } }
    public float MaxMana { get { return maxMana; } set { maxMana = value; } }


    public bool CanBeRestoreMana { get { return CurrentMana < maxMana; } }
    public bool CanUpgradeMaxMana { get { return maxMana < 100; } }


    private void Awake()
    {
        // PlayerLife must sit on the same GameObject; RegenMana reads its health.
        playerLife = GetComponent<PlayerLife>();
    }

    // Start is called before the first frame update
    void Start()
    {
        CurrentMana = currentMana;
        UpdateManaBar();
        // The method is passed by name as a string, so it must stay named RegenMana.
        InvokeRepeating("RegenMana", 1f, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        // At exactly 20 mana both methods apply; RestoreSpeed runs second, so full speed wins.
        DecreaseSpeed();
        RestoreSpeed();
    }


    public void UseMana(float amount)
    {
        // With too little mana nothing changes and the caller gets no signal.
        if (CurrentMana >= amount)
        {
            CurrentMana -= amount;
            UpdateManaBar();
        }

    }

    public void AddMana(float amount)
    {
        if (CanBeRestoreMana)
        {
            // Capped at the maximum: 90 plus 20 with a maximum of 100 gives 100.
            CurrentMana = Mathf.Min(CurrentMana + amount, maxMana);
        }
        UpdateManaBar();
    }

    public void UpgradeMaxMana(float amount)
    {
        // The limit is checked before adding, so one call can push the maximum past 100.
        if (CanUpgradeMaxMana)
        {
            maxMana += amount;
        }
        UpdateManaBar();
    }

    public void DecreaseSpeed()
    {
        if (CurrentMana <= 20)
        {
            Singleton<PlayerAbility>.Instance.SpeedAbility = Singleton<PlayerAbility>.Instance.SpeedTemp / 2f;
        }
    }
    public void RestoreSpeed()
    {
        if (CurrentMana >= 20)
        {
            Singleton<PlayerAbility>.Instance.SpeedAbility = Singleton<PlayerAbility>.Instance.SpeedTemp;
        }
    }

    private void RegenMana()
    {
        if (playerLife.Health > 0)
        {
            if (CurrentMana < maxMana)
            {
                CurrentMana = Mathf.Min(CurrentMana + regenPerSecond, maxMana);
                UpdateManaBar();
            }

        }
    }

    public void RestoreMana()
    {
        CurrentMana = maxMana;
        UpdateManaBar();
    }


    private void UpdateManaBar()
    {
        UIManagerSecond.Instance.UpdatePlayerMana(CurrentMana, maxMana);
    }
}
