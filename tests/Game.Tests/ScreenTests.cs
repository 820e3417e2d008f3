using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Play
{
    static string Shown() => Commands.Render();
    static string Scene() => SceneManager.GetActiveScene().name;

    static Image Bar(string field) => Get<Image>(UIManagerSecond.Instance, field);

    static int Quits(params string[] lines)
    {
        int quits = 0;
        Action count = () => quits++;
        Application.quitting += count;
        try { Run(lines); }
        finally { Application.quitting -= count; }
        return quits;
    }

    [Fact]
    public void U1_HudShowsLifeManaXPLevelCoins()
    {
        Assert.Contains("HUD/Life: 50/80 | HUD/Mana: 50/80 | HUD/XP: 0/1000 | HUD/Level: 1 / 100 | HUD/Coins: 100", Shown());
        Place("Player", 3, 0.5f);
        Run("X", "wait 60");
        Assert.Contains("HUD/Life: 40/80", Shown());
        Assert.Contains("HUD/Coins: 150", Shown());
        Assert.Equal(0.5f, Bar("playerLife").fillAmount, 0.01f);
        Assert.Equal(PlayerMana.Instance.CurrentMana / 80, Bar("playerMana").fillAmount, 0.02f);
        Assert.Equal(0, Bar("playerXPBar").fillAmount, 0.01f);
    }

    [Fact]
    public void U2_InventoryAndStatsStopTheGame()
    {
        Run("I");
        Assert.Contains("windows: InventoryPanel", Shown());
        Assert.Equal(0, Time.timeScale);
        Run("D 20");
        Assert.Equal(0, O("Player").transform.position.x);
        Run("I", "M");
        Assert.Contains("windows: StatsPanel", Shown());
        Assert.False(PlayerControllerImprovement.Instance.enabled);
        Assert.Contains("Damage: 1 / 10 | StatsPanel/PlayerLevel: 1 / 100 | StatsPanel/PlayerLife: 50 / 80 | StatsPanel/PlayerMana: 50 / 80 | StatsPanel/Jumps: 1 / 3 | StatsPanel/Speed: 20 / 50", Shown());
        Run("M", "D 20");
        Assert.Contains("windows: none", Shown());
        Assert.Equal(1, Time.timeScale);
        Assert.True(O("Player").transform.position.x > 5);
    }

    [Fact]
    public void U3_PauseSettingsQuitMenuRetryCredits()
    {
        Run("Escape");
        Assert.Contains("windows: PauseMenu", Shown());
        Assert.Equal(0, Time.timeScale);
        Run("send UI OpenSettingsWindow");
        Assert.Contains("windows: PauseMenu, SettingsMenu", Shown());
        Run("send UI CloseSettingsWindow", "Escape");
        Assert.Contains("windows: none", Shown());
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Quits("send UI QuitGame"));
        Run("X", "X", "X", "X", "X");
        Assert.Contains("windows: GameOver", Shown());
        Run("send UI RetryGame");
        Assert.Contains("windows: none", Shown());
        Assert.Contains("player: (0.00, 0.50)", Shown());
        Run("Escape", "send UI OpenMainMenu");
        Assert.Equal("MainMenu", Scene());
        Assert.Equal(1, Time.timeScale);
        SceneManager.LoadScene(1);
        Run("O", "wait 1");
        Assert.Equal("Credits", Scene());
    }

    [Fact]
    public void U4_MainMenuWindowsAndScenes()
    {
        SceneManager.LoadScene(0);
        Run("send MainMenu ShowSettingsWindow", "send MainMenu ShowTutoWindow");
        Assert.Contains("windows: SettingsWindow, TutoWindow", Shown());
        Run("send MainMenu CloseSettingsWindow", "send MainMenu CloseTutoWindow");
        Assert.Contains("windows: none", Shown());
        Assert.Equal(1, Quits("send MainMenu Quit"));
        Run("send MainMenu LoadSceneIndex 2");
        Assert.Equal("Credits", Scene());
        SceneManager.LoadScene(0);
        Run("send MainMenu Play");
        Assert.Equal("Level", Scene());
        Assert.Contains("HUD/Life: 50/80", Shown());
    }

    [Fact]
    public void U5_SettingsSlidersAndResolution()
    {
        SceneManager.LoadScene(0);
        Run("wait 1");
        Assert.Equal(-10, C<Slider>("MusicSlider").value);
        Assert.Equal(-5, C<Slider>("SoundSlider").value);
        TMP_Dropdown drop = C<TMP_Dropdown>("ResolutionDropdown");
        Assert.Equal(new[] { "1280 x 720", "1600 x 900", "1920 x 1080" }, drop.options.ConvertAll(o => o.text));
        Assert.Equal(2, drop.value);
        Run("send Settings SetVolume -20", "send Settings SetSound -30", "send Settings SetFullScreen false", "send Settings ChangeResolution 0");
        AudioMixer mixer = Get<AudioMixer>(C<SettingMenuManager>("Settings"), "audioMixer");
        mixer.GetFloat("Music", out float music);
        mixer.GetFloat("Sound", out float sound);
        Assert.Equal((-20, -30), (music, sound));
        Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Fact]
    public void U6_CreditsEscapeToMainMenu()
    {
        SceneManager.LoadScene(2);
        Run("wait 1", "Escape", "wait 1");
        Assert.Equal("MainMenu", Scene());
        Assert.Contains("Main Menu", Shown());
    }

    [Fact]
    public void U7_GameOverWindowOnDeath()
    {
        Run("X", "X", "X", "X");
        Assert.Contains("windows: none", Shown());
        Run("X");
        Assert.Contains("windows: GameOver", Shown());
        Assert.Contains("player: gone", Shown());
        O("GameOver").SetActive(false);
        GameOverManager.Instance.OpenGameOverWindow();
        Assert.Contains("windows: GameOver", Shown());
    }

    static T Ui<T>(string name, Transform parent, float x = 0) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.position = new Vector3(x, 0, 0);
        return go.AddComponent<T>();
    }

    [Fact]
    public void U8_DragAndDrop()
    {
        Transform canvas = new GameObject("Canvas").transform;
        Slots from = Ui<Slots>("From", canvas), to = Ui<Slots>("To", canvas, 100), full = Ui<Slots>("Full", canvas, 200);
        Ui<Image>("Stone", full.transform);
        DragHandler item = Ui<DragHandler>("Item", from.transform);
        item.gameObject.AddComponent<CanvasGroup>();
        var e = new PointerEventData { pointerDrag = item.gameObject };
        item.OnBeginDrag(e);
        Assert.False(item.GetComponent<CanvasGroup>().blocksRaycasts);
        Host.SetMousePosition(new Vector3(195, 5, 0));
        item.OnDrag(e);
        Assert.Equal(195, item.transform.position.x);
        full.OnDrop(e);
        item.OnEndDrag(e);
        Assert.Equal((from.transform, 0f), (item.transform.parent, item.transform.position.x));
        item.OnBeginDrag(e);
        Host.SetMousePosition(new Vector3(98, 5, 0));
        item.OnDrag(e);
        to.OnDrop(e);
        item.OnEndDrag(e);
        Assert.Equal((to.transform, 98f), (item.transform.parent, item.transform.position.x));
        Assert.Null(DragHandler.item);
        Assert.True(item.GetComponent<CanvasGroup>().blocksRaycasts);

        canvas.gameObject.AddComponent<Canvas>().scaleFactor = 2;
        GameObject card = Ui<RectTransform>("Card", canvas).gameObject;
        Wire.Set(card.AddComponent<DragDrop>(), "canvas", canvas.GetComponent<Canvas>()).OnDrag(new PointerEventData { delta = new Vector2(10, 4) });
        Assert.Equal(new Vector2(5, 2), card.GetComponent<RectTransform>().anchoredPosition);
        RectTransform cell = Ui<RectTransform>("Cell", canvas);
        cell.anchoredPosition = new Vector2(40, 30);
        cell.gameObject.AddComponent<ItemSlotDrop>().OnDrop(new PointerEventData { pointerDrag = card });
        Assert.Equal(new Vector2(40, 30), card.GetComponent<RectTransform>().anchoredPosition);
        cell.GetComponent<ItemSlotDrop>().OnDrop(new PointerEventData());
    }

    [Fact]
    public void U9_HotBarLogsKeys1To4()
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { Run("Alpha1", "Alpha2", "Alpha3", "Alpha4", "Alpha5"); }
        finally { Console.SetOut(console); }
        Assert.Equal("Alpha1\nAlpha2\nAlpha3\nAlpha4\n", log.ToString().Replace("\r", ""));
    }

    [Fact]
    public void U10_LayoutCellOnTwelveColumns()
    {
        Rect r = LayoutUtil.getRect(new Rect(0, 0, 1200, 600), 2, 3, 4, 1);
        Assert.Equal((200f, 150f, 400f, 50f), (r.x, r.y, r.width, r.height));
    }

    [Fact]
    public void U11_KeptAcrossScenesUntilGivenBack()
    {
        var holder = new GameObject("Keeper");
        holder.SetActive(false);
        DontDestroyLoadScene keep = holder.AddComponent<DontDestroyLoadScene>();
        keep.objects = new[] { O("Audio") };
        holder.SetActive(true);
        GameObject audio = O("Audio");
        SceneManager.LoadScene(0);
        Assert.True(audio);
        Assert.False(holder);
        SceneManager.LoadScene(2);
        Assert.True(audio);
        keep.RemoveFromDontDestroyOnload();
        SceneManager.LoadScene(0);
        Assert.False(audio);
    }

    [Fact]
    public void U12_SingletonFindsOrMakes()
    {
        CurrentSceneManager scene = CurrentSceneManager.Instance;
        Assert.Same(C<CurrentSceneManager>("CurrentScene"), scene);
        Assert.True(scene.IsPlayerPresent);
        SceneManager.LoadScene(0);
        CurrentSceneManager made = CurrentSceneManager.Instance;
        Assert.True(made && made != scene);
        Assert.False(made.IsPlayerPresent);
        Assert.Same(made, CurrentSceneManager.Instance);
    }
}
