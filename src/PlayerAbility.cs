/*
 * Tracks the player's level, experience and upgradeable stats (run speed, damage, jump count),
 * each with a cap. Start builds the per-level experience table and must run before AddXp or
 * UpdateXPBar, which index it by playerLevel. AddXp carries surplus experience through as many
 * level-ups as it covers and raises speed and damage on even levels. Every experience change is
 * pushed to the UI singleton's XP bar.
 */
using UnityEngine; 

public class PlayerAbility : Singleton<PlayerAbility> {
    public int playerLevel = 1;
    private int maxPlayerLevel = 100;

    public float speedAbility = 20f;
    private float maxSpeedAbility = 50f;
    private float amountSpeedAbility = 1f;

    /// <summary>
    /// Set equal to SpeedAbility whenever this class changes speed.
    /// </summary>
    [SerializeField]  private float speedTemp;

    public float damageAmountAbility = 1f;
    private float maxDamageAmountAbility = 10f;
    private float amountDamageAbility = .1f;

    public int amountJump = 1;
    private int maxAmountJump = 3;
    private int amountJumpLeft;

    public int baseXP = 1000;

    public int currentExperience;
    /// <summary>
    /// Indexed by level: entry n is the experience needed to leave level n, and entry 0 is unused.
    /// </summary>
    public int[] xpToNextLevel;

    public int PlayerLevel {
        get {
            return playerLevel;
        }
        set {
            playerLevel = value;
        }
    }
    public int PlayerMaxLevel {
        get {
            return maxPlayerLevel;
        }
        set {
            maxPlayerLevel = value;
        }
    }
    public float SpeedAbility {
        get {
            return speedAbility;
        }
        set {
            speedAbility = value;
        }
    }

    public float SpeedTemp {
        get {
            return speedTemp;
        }
        set {
            speedTemp = value;
        }
    }

    public float MaxSpeedAbility {
        get {
            return maxSpeedAbility;
        }
        set {
            maxSpeedAbility = value;
        }
    }
    public int JumpAmount {
        get {
            return amountJump;
        }
        set {
            amountJump = value;
        }
    }
    public float DamageAbility {
        get {
            return damageAmountAbility;
        }
        set {
            damageAmountAbility = value;
        }
    }
    public float MaxDamageAbility {
        get {
            return maxDamageAmountAbility;
        }
        set {
            maxDamageAmountAbility = value;
        }
    }
    /// <summary>
    /// Shares maxPlayerLevel with PlayerMaxLevel; a float set here is truncated, so 99.9 becomes
    /// 99.
    /// </summary>
    public float MaxPlayerLevel {
        get {
            return maxPlayerLevel;
        }
        set {
            maxPlayerLevel = (int)value;
        }
    }

    public int MaxAmountJump {
        get {
            return maxAmountJump;
        }
        set {
            maxAmountJump = value;
        }
    }

    public int AmountJumpLeft {
        get {
            return amountJumpLeft;
        }
        set {
            amountJumpLeft = value;
        }
    }

    public bool CanImproveSpeed {
        get {
            return SpeedAbility < maxSpeedAbility;
        }
    }

    public bool CanImproveJumpAmount {
        get {
            return JumpAmount < maxAmountJump;
        }
    }

    public bool CanImproveDamageAmount {
        get {
            return DamageAbility < maxDamageAmountAbility;
        }
    }

    private void Start() {
        // Length is fixed here from maxPlayerLevel, so the table covers levels 1 through the cap
        // as it stood at Start. Each level needs 5% more than the last, floored: 1000, 1050, 1102,
        // and so on.
        xpToNextLevel = new int [maxPlayerLevel + 1];
        xpToNextLevel[1] = baseXP;

        for (int i = 2; i < xpToNextLevel.Length; i++ ) {
            xpToNextLevel[i] = Mathf.FloorToInt(xpToNextLevel[i - 1] * 1.05f);
        }


        SpeedTemp = SpeedAbility;

        UpdateXPBar();

    }

    public void AddXp(int xpToAdd) {
        currentExperience += xpToAdd;

        UpdateXPBar();

        // Strict comparison, so experience exactly equal to the requirement does not level up.
        // Example at level 1 with 0 xp, AddXp(2100): 2100 > 1000 leaves 1100 at level 2, then 1100
        // > 1050 leaves 50 at level 3, and the loop stops.
        while(playerLevel < maxPlayerLevel && currentExperience > xpToNextLevel[playerLevel]) {
            currentExperience -= xpToNextLevel[playerLevel];

            playerLevel++;

            UpdateXPBar();

            // Even levels grant +1 speed (only while below the cap) and +0.1 damage, then both are
            // clamped to their maximums.
            if(playerLevel % 2 == 0) {

                if (CanImproveSpeed) {
                    SpeedAbility += amountSpeedAbility;
                    SpeedTemp = SpeedAbility;

                    
                }
                DamageAbility += amountDamageAbility;

             

                if (SpeedAbility >= maxSpeedAbility) {
                    SpeedAbility = maxSpeedAbility;
                }
                if (DamageAbility >= maxDamageAmountAbility) {
                    DamageAbility = maxDamageAmountAbility;
                }
            }
        }
    }

    public void AddSpeed(float amount) {
        if (CanImproveSpeed) {
            // Clamped with Min, so 49.5 plus 2 yields 50, not 51.5.
            SpeedAbility = Mathf.Min(SpeedAbility + amount, maxSpeedAbility);
            SpeedTemp = SpeedAbility;
        }
    }

    public void AddJumpAmount(int amount) {
        if(CanImproveJumpAmount) {
            JumpAmount += amount;
        }
    }

    public void AddDamageAmount(float amount) {
        if(CanImproveDamageAmount) {
            DamageAbility += amount;
        }
    }

    public void UpdateXPBar() {
        Singleton<UIManagerSecond>.Instance.UpdatePlayerXPBar(currentExperience, xpToNextLevel[playerLevel]);
    }
}
