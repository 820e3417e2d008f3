/*
 * Drives the in-game HUD and menus by polling keys every frame and toggling panels, pausing play
 * for the pause menu, inventory and stats panels. Pausing sets Time.timeScale to 0 and disables
 * the PlayerControllerImprovement and PlayerCombatController2 singletons, and resuming reverses
 * both. Other code pushes life, mana and XP through the UpdatePlayer* setters, which only cache
 * values that Update then eases into the bars. Stats and coin text are instead read straight from
 * the PlayerAbility, PlayerLife, PlayerMana and CoinManager singletons. The gameIsPaused flag, set
 * only by OpenPauseMenu and ResumeGame, keeps closing a panel from unfreezing play while the pause
 * menu is up.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManagerSecond : Singleton<UIManagerSecond>
{
    #region Singleton 
    public static UIManagerSecond instance;
    #endregion

    [Header("Panel")]
    [SerializeField] private GameObject inventoryPanel;
    [SerializeField] private GameObject marketPanel;
    [SerializeField] private GameObject craftingPanel;
    [SerializeField] private GameObject craftingInfoPanel;
    [SerializeField] private GameObject panelStats;
    
    [Header("Pause Menu")]
    [SerializeField] private GameObject pauseMenu;
    [SerializeField] private GameObject settingsMenu;
    
    [Header("GameOver")]
    [SerializeField] private GameObject gameOverMenu;

    [Header("Bar Life")]
    [SerializeField] private Image playerLife;
    [SerializeField] private TextMeshProUGUI lifeTMP;

    [Header("Bar Endurance")]
    [SerializeField] private Image playerMana;
    [SerializeField] private TextMeshProUGUI manaTMP;
    
    /// <summary>
    /// Cached by the UpdatePlayer* setters and read by UpdateUIPlayer every frame; each max stays 0
    /// until its setter first runs.
    /// </summary>
    private float currentLife = 0;
    private float maxLife;

    private float currentMana = 0;
    private float maxMana;

    private float currentXP = 0;
    private float xpToNextLevel;

    [Header("Stats")]
    [SerializeField] private PlayerAbility playerAbility;
    [SerializeField] private TextMeshProUGUI playerDamageTPM;
    [SerializeField] private TextMeshProUGUI playerLevelTMP;
    [SerializeField] private TextMeshProUGUI playerLifeTMP;
    [SerializeField] private TextMeshProUGUI playerManaTMP;
    [SerializeField] private TextMeshProUGUI playerJumpAmountTMP;
    [SerializeField] private TextMeshProUGUI playerSpeedTMP;
    
    [Header("XP Bar")] 
    [SerializeField] private TextMeshProUGUI currentXPTMP;
    [SerializeField] private Image playerXPBar;

    [Header("Level Player")]
    [SerializeField] private TextMeshProUGUI levelPlayerTMPInGame;

    [Header("Coins")]
    [SerializeField] private TextMeshProUGUI coinTMP;

    private bool isOpen = false;

    /// <summary>
    /// Tells Escape whether to pause or resume, and stops closing the inventory or stats panel from
    /// restoring play under the pause menu.
    /// </summary>
    private bool gameIsPaused = false;

    private void Start()
    {
    }

    private void Update()
    {
        // Input runs before the refreshes, so a stats panel opened this frame is filled in the
        // same frame instead of showing stale text for one frame.
        CheckInput();

        UpdateUIPlayer();
        UpdatePanelStats();
        UpdateXPPanel();
        
        // The O key loads the Credits scene from any state, checked outside CheckInput.
        if (Input.GetKeyDown(KeyCode.O)){
            OpenCreditScene();
        }
    }

    public void CheckInput(){
        if (Input.GetKeyDown(KeyCode.I)){
            OpenPanelInventory();
        }

        if(Input.GetKeyDown(KeyCode.M)){
            OpenPanelStats();
        }

        if (Input.GetKeyDown(KeyCode.Escape)){
            if (gameIsPaused){
                ResumeGame();
            } else {
                OpenPauseMenu();
            }
        }
    }

    #region Pause & Main Menu
    public void QuitGame(){
        Application.Quit();
    }

    /// <summary>
    /// Disabling the two player components stops their Update calls, and timeScale 0 freezes
    /// time-scaled motion; ResumeGame undoes each step.
    /// </summary>
    public void OpenPauseMenu(){
        PlayerControllerImprovement.Instance.enabled = false;
        Singleton<PlayerCombatController2>.Instance.enabled = false;
        pauseMenu.SetActive(true);
        Time.timeScale = 0f;
        gameIsPaused = true;
    }

    public void ResumeGame(){
        PlayerControllerImprovement.Instance.enabled = true;
        Singleton<PlayerCombatController2>.Instance.enabled = true;
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
        gameIsPaused = false;
    }

    public void RetryGame(){
        // LoadScene takes effect on the next frame, so the game-over menu is hidden before the
        // reload happens.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        gameOverMenu.SetActive(false);
    }

    public void OpenMainMenu(){
        // Resuming first matters because timeScale is global and would otherwise still be 0 in the
        // main menu; deactivating this object then stops its key polling.
        ResumeGame();
        SceneManager.LoadScene("MainMenu");
        this.gameObject.SetActive(false);
    }

    #endregion Pause & Main Menu

    #region Settings Menu
    public void OpenSettingsWindow() {
        settingsMenu.SetActive(true);
    }

    public void CloseSettingsWindow() {
        settingsMenu.SetActive(false);
    }
    #endregion

    #region GameObject Scene
    public void OpenGameOverWindow(){
        gameOverMenu.SetActive(true);
    }
    #endregion

    #region Credits Scene
    public void OpenCreditScene(){
        SceneManager.LoadScene("Credits");
    }
    #endregion

    #region GameObject Panel Area
    /// <summary>
    /// Toggles the panel despite its name, while CloseMarketPanel always hides it; neither touches
    /// timeScale.
    /// </summary>
    public void OpenMarketPanel(){
        marketPanel.SetActive(!marketPanel.activeSelf);
    }
    
    public void CloseMarketPanel(){
        marketPanel.SetActive(false);
    }

    public void OpenCraftingPanel(){
        craftingPanel.SetActive(!craftingPanel.activeSelf);
    }

    public void CloseCraftingPanel(){
        // Closing crafting also hides its info panel so it is not left floating.
        craftingPanel.SetActive(false);
        OpenCraftingInfoPanel(false);
    }
    
    public void OpenCraftingInfoPanel(bool state){
        craftingInfoPanel.SetActive(state);
    }
    #endregion

    #region UI InventoryPanel

    public void OpenPanelInventory(){
        inventoryPanel.SetActive(!inventoryPanel.activeSelf);
        if (inventoryPanel.activeSelf)
        {
            Time.timeScale = 0;
            PlayerControllerImprovement.Instance.enabled = false;
            Singleton<PlayerCombatController2>.Instance.enabled = false;
        }
        else if (!gameIsPaused)
        {
            Time.timeScale = 1;
            PlayerControllerImprovement.Instance.enabled = true;
            Singleton<PlayerCombatController2>.Instance.enabled = true;
        }
    }
    #endregion

    #region UI PanelStats
    public void OpenPanelStats(){
        panelStats.SetActive(!panelStats.activeSelf);
        
        if (panelStats.activeSelf)
        {
            Time.timeScale = 0;
            PlayerControllerImprovement.Instance.enabled = false;
            Singleton<PlayerCombatController2>.Instance.enabled = false;
        }
        else if (!gameIsPaused)
        {
            Time.timeScale = 1;
            PlayerControllerImprovement.Instance.enabled = true;
            Singleton<PlayerCombatController2>.Instance.enabled = true;
        }
    }
    #endregion

    #region Update UI
    /// <summary>
    /// Only stores the values; nothing on screen changes until the next Update.
    /// </summary>
    public void UpdatePlayerLife(float pCurrentLife, float pMaxHealth){
        this.currentLife = pCurrentLife;
        this.maxLife = pMaxHealth;
    }

    public void UpdatePlayerMana(float pCurrentMana, float pMaxMana){
        this.currentMana = pCurrentMana;
        this.maxMana = pMaxMana;
    }

    public void UpdatePlayerXPBar(float pCurrentXP, float pXpToNextLevel){
        this.currentXP = pCurrentXP;
        this.xpToNextLevel = pXpToNextLevel;
    }

    private void UpdateUIPlayer(){
        // Lerp moves the fill part of the way toward the target each frame: at 60 fps t is about
        // 0.167, so a fill of 1 heading for 0.5 becomes about 0.917. Lerp clamps t to 1, so frames
        // longer than 0.1 s snap straight to the target, and with timeScale 0 deltaTime is 0, so
        // the bars freeze while paused.
        playerLife.fillAmount = Mathf.Lerp(playerLife.fillAmount, currentLife / maxLife, 10 * Time.deltaTime);
        // Shows the raw float values, for example 75/100.
        lifeTMP.text = string.Format("{0}/{1}", currentLife, maxLife);

        playerMana.fillAmount = Mathf.Lerp(playerMana.fillAmount, currentMana / maxMana, 10 * Time.deltaTime);
        manaTMP.text = string.Format("{0}/{1}", currentMana, maxMana);

        playerXPBar.fillAmount = Mathf.Lerp(playerXPBar.fillAmount, currentXP / xpToNextLevel, 10 * Time.deltaTime);
        currentXPTMP.text = string.Format("{0}/{1}", currentXP, xpToNextLevel);

        coinTMP.text = CoinManager.Instance.CoinTotal.ToString();
    }

    private void UpdatePanelStats(){
        // Skips building six strings each frame while the panel is hidden.
        if (!panelStats.activeSelf){
            return;
        }

        // Each line reads the owning singleton directly, as current over max.
        playerDamageTPM.text = PlayerAbility.Instance.DamageAbility.ToString() + " / " + PlayerAbility.Instance.MaxDamageAbility.ToString();
        playerLevelTMP.text = PlayerAbility.Instance.playerLevel.ToString() + " / " + PlayerAbility.Instance.MaxPlayerLevel.ToString();
        playerLifeTMP.text = PlayerLife.instance.Health.ToString() + " / " + PlayerLife.instance.MaxHealth.ToString();
        playerManaTMP.text = PlayerMana.Instance.CurrentMana.ToString() + " / " + PlayerMana.Instance.MaxMana.ToString();
        playerSpeedTMP.text = PlayerAbility.Instance.SpeedAbility.ToString() + " / " + PlayerAbility.Instance.MaxSpeedAbility.ToString();
        playerJumpAmountTMP.text = PlayerAbility.Instance.JumpAmount.ToString() + " / " + PlayerAbility.Instance.MaxAmountJump.ToString();
    }

    private void UpdateXPPanel(){
        // Updated every frame whether or not any panel is open.
        levelPlayerTMPInGame.text = PlayerAbility.Instance.playerLevel.ToString() + " / " + PlayerAbility.Instance.MaxPlayerLevel.ToString();
    }
    #endregion
}
