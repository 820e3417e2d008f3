using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using static Wire;

// The three scenes, built in code as the engine would load them: a plain row of one of each thing.
public static class Scenes
{
    public const int GroundLayer = 8, PlayerLayer = 9, EnemyLayer = 10, BoxLayer = 11;
    public static readonly string[] Enemies = { "Insect", "Archer", "Wizard" };
    public static readonly HashSet<string> Windows = new HashSet<string>();
    public static readonly List<GameObject> Roots = new List<GameObject>();
    static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    static readonly (string prefix, string holder)[] copies = { ("Slot", "InventoryPanel"), ("Market", "MarketPanel"), ("Recipe", "RecipeHolder") };
    static Transform prefabs;
    static Sprite sprite;
    static AudioClip sound;

    // The named objects of the current scene; the copies that InventoryUI, MarketManager and
    // CraftingManager make at start are added as Slot0.., Market0.. and Recipe0...
    public static Dictionary<string, GameObject> Objects
    {
        get
        {
            foreach (var (prefix, holder) in copies)
            {
                if (!objects.TryGetValue(holder, out GameObject h) || !h) continue;
                for (int i = 0; i < h.transform.childCount; i++)
                {
                    GameObject c = h.transform.GetChild(i).gameObject;
                    c.name = prefix + i;
                    objects[c.name] = c;
                }
            }
            return objects;
        }
    }

    public static void Register()
    {
        Host.RegisterScene("MainMenu", MainMenu);
        Host.RegisterScene("Level", Level);
        Host.RegisterScene("Credits", Credits);
    }

    static void Begin()
    {
        objects.Clear();
        Roots.Clear();
        Windows.Clear();
        sprite = Sprite.Create();
        sound = AudioClip.Create("Sound", 11025, 1, 44100, false);
        prefabs = Obj("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, int layer = 0)
    {
        var go = new GameObject(name) { layer = layer };
        if (parent) go.transform.SetParent(parent, false);
        else Roots.Add(go);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Reg(GameObject go) { objects[go.name] = go; return go; }
    static GameObject Root(string name, float x = 0, float y = 0, int layer = 0) => Reg(Obj(name, null, x, y, layer));

    static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false)
    {
        var c = go.AddComponent<BoxCollider2D>();
        c.size = new Vector2(w, h);
        c.isTrigger = trigger;
        return c;
    }

    static GameObject Block(string name, float x0, float x1, float y0, float y1)
    {
        GameObject go = Root(name, (x0 + x1) / 2, (y0 + y1) / 2, GroundLayer);
        Box(go, x1 - x0, y1 - y0);
        return go;
    }

    static GameObject Panel(string name, Transform parent, string title = null)
    {
        GameObject p = Reg(Obj(name, parent));
        if (title != null) Text(name + "Title", p.transform, title);
        Windows.Add(name);
        p.SetActive(false);
        return p;
    }

    static TextMeshProUGUI Text(string name, Transform parent, string text = "")
    {
        var t = Obj(name, parent).AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    static Image Img(string name, Transform parent)
    {
        var i = Obj(name, parent).AddComponent<Image>();
        i.sprite = sprite;
        return i;
    }

    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
    static T Asset<T>(params object[] fields) where T : ScriptableObject => Set(ScriptableObject.CreateInstance<T>(), fields);

    static T Item<T>(string id, string name, int max, params object[] fields) where T : InventoryItems =>
        Set(Asset<T>(fields), "ID", id, "name", name, "icon", sprite, "description", name, "typeOfItem", TypeOfItem.CONSUMABLE,
            "isConsumable", true, "isAccumulable", true, "maxAccumulation", max);

    static GameObject Pickup(string name, InventoryItems item, int quantity, Transform parent = null, float x = 0)
    {
        GameObject go = parent ? Obj(name, parent) : Root(name, x, 0.5f);
        Box(go, 1, 1, true);
        Set(go.AddComponent<PickUpItems>(), "inventoryItems", item, "quantity", quantity, "audioClip", sound);
        return go;
    }

    static GameObject Coin(string name, Transform parent = null, float x = 0)
    {
        GameObject go = parent ? Obj(name, parent) : Root(name, x, 0.5f);
        Box(go, 1, 1, true);
        Set(go.AddComponent<CoinPickUp>(), "audioClip", sound, "amount", 50);
        return go;
    }

    static void MainMenu()
    {
        Begin();
        Transform canvas = Root("Canvas").transform;
        Text("Title", canvas, "Main Menu: Play, Settings, Tutorial, Quit");
        GameObject settings = Panel("SettingsWindow", canvas, "Settings");
        GameObject tuto = Panel("TutoWindow", canvas, "A/D run, Space jump, F dash, H attack, E use, I inventory, M stats, Esc pause");
        Set(Root("MainMenu").AddComponent<MainMenuManager>(), "loadNextLevel", 1, "settingWindow", settings, "tutoWindow", tuto);
        var mixer = new AudioMixer();
        mixer.SetFloat("Music", -10f);
        mixer.SetFloat("Sound", -5f);
        Set(Root("Settings").AddComponent<SettingMenuManager>(), "audioMixer", mixer,
            "resolutionDrop", Reg(Obj("ResolutionDropdown", settings.transform)).AddComponent<TMP_Dropdown>(),
            "musicSlider", Reg(Obj("MusicSlider", settings.transform)).AddComponent<Slider>(),
            "soundSlider", Reg(Obj("SoundSlider", settings.transform)).AddComponent<Slider>());
    }

    static void Credits()
    {
        Begin();
        Root("Credits").AddComponent<Credit>();
        Text("CreditsText", Root("Canvas").transform, "Credits: thanks for playing (Esc: main menu)");
    }

    static void Level()
    {
        Begin();
        int ground = 1 << GroundLayer, player = 1 << PlayerLayer, enemy = 1 << EnemyLayer;

        // Camera and parallax backgrounds (depth in z).
        GameObject cam = Root("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 5, -10);
        cam.AddComponent<Camera>();
        GameObject bg1 = Root("Background1"), bg2 = Root("Background2");
        bg1.transform.position = new Vector3(0, 5, 2);
        bg2.transform.position = new Vector3(0, 5, 4);
        Set(cam.AddComponent<ParallaxBackground>(), "backgrounds", new[] { bg1.transform, bg2.transform }, "smoothing", 1f);

        // Prefabs: particles, loot, arrow, inventory slot, market entry, recipe card.
        GameObject hitParticle = Obj("HitParticle", prefabs), blood = Obj("BloodParticle", prefabs), chunk = Obj("ChunkParticle", prefabs);
        hitParticle.AddComponent<ParticleController>();
        blood.AddComponent<ParticleController>();
        Set(chunk.AddComponent<Destroyer>(), "lifeTimer", 1);

        GameObject arrow = Obj("Arrow", prefabs);
        arrow.AddComponent<Rigidbody2D>();
        Set(arrow.AddComponent<Projectile>(), "gravity", 2f, "damageRadius", 0.3f, "whatIsTouched", ground, "whatIsPlayer", player,
            "damagePosition", Obj("DamagePosition", arrow.transform, 0.3f).transform);

        GameObject slot = Obj("Slot", prefabs);
        slot.AddComponent<Button>();
        TextMeshProUGUI quantity = Text("Quantity", slot.transform);
        Set(slot.AddComponent<InventorySlot>(), "itemIcone", Img("Icon", slot.transform), "backgroundQuantity", quantity.gameObject, "quantityTMP", quantity);

        GameObject entry = Obj("MarketEntry", prefabs);
        Set(entry.AddComponent<MarketItem>(), "itemIcon", Img("Icon", entry.transform), "itemName", Text("Name", entry.transform),
            "itemPrice", Text("Price", entry.transform), "quantityCompar", Text("Quantity", entry.transform));

        GameObject card = Obj("RecipeCard", prefabs);
        Set(card.AddComponent<RecipeCart>(), "recipeIcon", Img("Icon", card.transform), "recipeName", Text("Name", card.transform));

        // Items.
        var coinPack = Item<ItemCoin>("COIN_PACK", "Coin Pack", 10, "CoinAmount", 100);
        var smallLife = Item<ItemSmallPotionLife>("SMALL_POTION_LIFE", "Small Life Potion", 5, "HealthRestore", 20);
        var speed = Item<ItemPotionSpeed>("POTION_SPEED", "Speed Potion", 5, "GiveSpeed", 1);
        var xp = Item<ItemXP>("POTION_XP", "XP Potion", 5, "XPAmount", 500);
        var herb = Set(Item<Items>("HERB", "Herb", 10), "typeOfItem", TypeOfItem.SIMPLE, "isConsumable", false);
        var crystal = Set(Item<Items>("CRYSTAL", "Crystal", 10), "typeOfItem", TypeOfItem.SIMPLE, "isConsumable", false);
        InventoryItems[] potions =
        {
            Item<ItemPotionAmountJump>("POTION_JUMP", "Jump Potion", 5, "AmountJump", 1),
            Item<ItemPotionCurrentEndurance>("POTION_ENDURANCE", "Endurance Potion", 5, "ManaAmount", 20),
            Item<ItemSmallPotionMana>("SMALL_POTION_MANA", "Small Mana Potion", 5, "ManaAmount", 10),
            Item<ItemPotionDamage>("POTION_DAMAGE", "Damage Potion", 5, "DamageAmount", 1),
            Item<ItemPotionLife>("POTION_MAX_LIFE", "Max Life Potion", 5, "LifeAmount", 10),
            Item<ItemPotionMaxEndurance>("POTION_MAX_ENDURANCE", "Max Endurance Potion", 5, "manaAmount", 10),
            speed,
            Item<ItemPotionStrength>("POTION_STRENGTH", "Strength Potion", 5, "amount", 1),
            smallLife,
            xp,
        };

        GameObject coinLoot = Coin("CoinLoot", prefabs), lifeLoot = Pickup("LifeLoot", smallLife, 1, prefabs), xpLoot = Pickup("XPLoot", xp, 1, prefabs);

        // HUD and panels.
        GameObject ui = Root("UI");
        Transform hud = Reg(Obj("HUD", ui.transform)).transform;
        GameObject inventoryPanel = Panel("InventoryPanel", ui.transform), statsPanel = Panel("StatsPanel", ui.transform, "Stats");
        GameObject marketPanel = Panel("MarketPanel", ui.transform), craftingPanel = Panel("CraftingPanel", ui.transform, "Crafting");
        GameObject info = Panel("CraftingInfoPanel", craftingPanel.transform), gameOver = Panel("GameOver", ui.transform, "Game Over");
        Transform s = statsPanel.transform, c = info.transform;
        Set(ui.AddComponent<UIManagerSecond>(), "inventoryPanel", inventoryPanel, "marketPanel", marketPanel, "craftingPanel", craftingPanel,
            "craftingInfoPanel", info, "panelStats", statsPanel, "pauseMenu", Panel("PauseMenu", ui.transform, "Paused"),
            "settingsMenu", Panel("SettingsMenu", ui.transform, "Settings"), "gameOverMenu", gameOver,
            "playerLife", Img("LifeBar", hud), "lifeTMP", Text("Life", hud), "playerMana", Img("ManaBar", hud), "manaTMP", Text("Mana", hud),
            "playerDamageTPM", Text("Damage", s), "playerLevelTMP", Text("PlayerLevel", s), "playerLifeTMP", Text("PlayerLife", s),
            "playerManaTMP", Text("PlayerMana", s), "playerJumpAmountTMP", Text("Jumps", s), "playerSpeedTMP", Text("Speed", s),
            "currentXPTMP", Text("XP", hud), "playerXPBar", Img("XPBar", hud), "levelPlayerTMPInGame", Text("Level", hud), "coinTMP", Text("Coins", hud));
        Set(ui.AddComponent<GameOverManager>(), "gameOverPanel", gameOver);

        // Managers.
        GameObject audio = Root("Audio");
        Set(audio.AddComponent<AudioManager>(), "playlist", new[] { Clip("Music1", 2), Clip("Music2", 3) },
            "audioSource", audio.AddComponent<AudioSource>(), "audioMixerGroup", new AudioMixerGroup());
        CoinManager coins = Set(Root("CoinManager").AddComponent<CoinManager>(), "coinTest", 100);
        Set(Root("Market").AddComponent<MarketManager>(), "sellItemPrefabs", entry.GetComponent<MarketItem>(), "panelHolder", marketPanel.transform,
            "itemsAvalaibles", new[] { new SellItem { name = "Herb", item = herb, coast = 10 }, new SellItem { name = "Crystal", item = crystal, coast = 20 },
                new SellItem { name = "Small Life Potion", item = smallLife, coast = 30 }, new SellItem { name = "Coin Pack", item = coinPack, coast = 50 } });
        var recipes = Asset<RecipeList>("recipes", new[]
        {
            new Recipe { name = "Small Life Potion", item1 = herb, item1QuantityRequirement = 2, item2 = crystal, item2QuantityRequirement = 1, itemResult = smallLife, itemResultQuantity = 1 },
            new Recipe { name = "Speed Potion", item1 = herb, item1QuantityRequirement = 1, item2 = crystal, item2QuantityRequirement = 1, itemResult = speed, itemResultQuantity = 1 },
        });
        Set(Root("Crafting").AddComponent<CraftingManager>(), "recipeCartPrefab", card.GetComponent<RecipeCart>(),
            "recipeHolder", Reg(Obj("RecipeHolder", craftingPanel.transform)).transform, "recipes", recipes,
            "firstMaterialIcon", Img("FirstIcon", c), "secondMaterialIcon", Img("SecondIcon", c), "firstMaterialName", Text("FirstName", c),
            "secondMaterialName", Text("SecondName", c), "firstMaterialQuantity", Text("FirstQuantity", c), "secondMaterialQuantity", Text("SecondQuantity", c),
            "recipeMessage", Text("Message", c), "craftButton", Reg(Obj("CraftButton", c)).AddComponent<Button>(), "itemResultIcon", Img("ResultIcon", c),
            "itemResultName", Text("ResultName", c), "itemResultDescription", Text("ResultDescription", c));
        GameObject hotBar = Reg(Obj("HotBar", ui.transform));
        Set(hotBar.AddComponent<ButtonInput>(), "slots", Obj("HotBarSlots", hotBar.transform).transform);
        Set(Root("CurrentScene").AddComponent<CurrentSceneManager>(), "isPlayerPresent", true);

        // The player.
        GameObject p = Root("Player", 0, 0.5f, PlayerLayer);
        p.tag = "Player";
        cam.transform.SetParent(p.transform); // the camera follows the player, keeping its offset
        p.AddComponent<Rigidbody2D>().gravityScale = 8;
        BoxCollider2D playerCollider = Box(p, 1, 1);
        Animator animator = p.AddComponent<Animator>();
        p.AddComponent<PlayerAnimation>();
        Obj("KeyPosition", p.transform, -1, 1).tag = "KeyPosition";
        GameObject box = Root("Box", 27, 0.5f, BoxLayer);
        Set(p.AddComponent<PlayerControllerImprovement>(), "groundCheck", Obj("GroundCheck", p.transform, 0, -0.5f).transform,
            "wallCheck", Obj("WallCheck", p.transform).transform, "boxCheck", Obj("BoxCheck", p.transform).transform,
            "whatIsTouched", ground, "whatIsBox", 1 << BoxLayer, "wallHopDirection", new Vector2(1, 0.5f), "wallJumpDirection", new Vector2(1, 2),
            "knockBackSpeed", new Vector2(10, 10), "knockBackDuraction", 0.2f, "normalSpeed", 20f, "wallSlidingSpeed", 2f, "movementForceInAir", 50f,
            "wallHopForce", 10f, "wallJumpForce", 20f, "radius", 0.2f, "wallDistance", 0.6f, "boxDistance", 1f, "box", box);
        PlayerCombatController2 combat = Set(p.AddComponent<PlayerCombatController2>(), "attackHitBox", Obj("AttackHitBox", p.transform, 0.7f).transform,
            "dashAttackHitBox", Obj("DashAttackHitBox", p.transform, 1f).transform, "whatIsDamageable", enemy, "hitClip", sound,
            "attackRadius", 1.5f, "attackDamageAmount", 0f);
        PlayerLife life = Set(p.AddComponent<PlayerLife>(), "currentHealth", 50f, "maxHealth", 80f, "deathChunckParticle", chunk,
            "deathBloodParticle", blood, "hitClip", sound, "deathClip", sound);
        PlayerMana mana = Set(p.AddComponent<PlayerMana>(), "currentMana", 50f, "maxMana", 80f, "regenPerSecond", 2f);
        PlayerAbility ability = p.AddComponent<PlayerAbility>();
        Set(p.AddComponent<PlatformOneWay>(), "playerCollider", playerCollider);
        Host.AddAnimationEvent(animator, "attack", "CheckAttackHitBox", 0.1f);
        Host.AddAnimationEvent(animator, "dashAttack", "CheckDashAttackHitBox", 0.1f);

        GameObject inventory = Root("Inventory");
        Set(inventory.AddComponent<Inventor>(), "numberSlot", 16, "playerLife", life, "playerCombatController2", combat, "playerAbility", ability,
            "playerMana", mana, "coinManager", coins);
        Set(inventory.AddComponent<InventoryUI>(), "slotPrefab", slot.GetComponent<InventorySlot>(), "panel", inventoryPanel.transform);

        // The row, left to right: wall, jump pad, platforms, start, pickups, crafter, marketer, box,
        // key, door, the three enemies (each on ground bounded by narrow gaps), falling ground, dead zone.
        Block("Wall", -31, -30, -1, 20);
        Block("GroundLeft", -30, -12, -1, 0);
        Block("JumpPad", -12, -10, -1, 0).AddComponent<JumpPad>();
        Block("Ground", -10, 39.6f, -1, 0);
        Block("OneWayPlatform", -7, -3, 1.1f, 1.4f).tag = "OneWayPlatform";
        GameObject moving = Block("MovingPlatform", -21.5f, -18.5f, 3.75f, 4.25f);
        moving.tag = "MovingPlatform";
        Set(moving.AddComponent<MovingPlateform>(), "gameObjects", new List<GameObject> { Root("Waypoint1", -24, 4), Root("Waypoint2", -16, 4) });
        GameObject platformS = Block("PlatformS", -21.5f, -18.5f, 6.75f, 7.25f);
        platformS.tag = "MovingPlatform";
        Set(Root("MovingPlatformS").AddComponent<MovingPlatformS>(), "gameObjects", new List<GameObject> { Root("Waypoint3", -24, 7), Root("Waypoint4", -16, 7) },
            "platformS", platformS.AddComponent<PlatformS>());
        Set(Root("Teleportation").AddComponent<Teleportation>(), "portal", Root("Portal", -2, 0.5f));

        Coin("Coin", null, 3);
        for (int i = 0; i < potions.Length; i++) Pickup(potions[i].name.Replace(" ", ""), potions[i], 1, null, 4 + i);
        Pickup("Herb", herb, 3, null, 14);
        Pickup("Crystal", crystal, 2, null, 15);
        Box(Root("Crafter", 19, 1), 2, 2, true).gameObject.AddComponent<EnterCrafter>();
        Box(Root("Marketer", 23, 1), 2, 2, true).gameObject.AddComponent<EnterMarketer>();
        Box(box, 1, 1);
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<FixedJoint2D>().enabled = false;
        box.AddComponent<BoxController>();
        Set(Box(Root("Key", 31, 1), 1, 1, true).gameObject.AddComponent<Key>(), "speed", 5f);
        Box(Root("Door", 35, 1), 1, 2, true).gameObject.AddComponent<Door>();

        Block("InsectGround", 40.4f, 52, -1, 0);
        Block("ArcherGround", 52.8f, 66, -1, 0);
        Block("WizardGround", 66.8f, 80, -1, 0);
        Block("GroundEnd", 80.8f, 88, -1, 0);
        GameObject falling = Block("FallingGround", 88, 92, -1, 0);
        falling.AddComponent<Rigidbody2D>().isKinematic = true;
        falling.AddComponent<FallingGround>();
        Box(Root("DeadZone", 100, -15), 60, 6, true).gameObject.AddComponent<DeadZone>();

        // Enemies, sharing their state data assets.
        var dead = Asset<Data_DeadState>("deathChunckParticle", chunk, "deathBloodParticle", blood);
        var idle = Asset<Data_IdleState>();
        var move = Asset<Data_MoveState>("speed", 3f);
        var detected = Asset<Data_PlayerDetected>();
        var charge = Asset<Data_ChargeState>();
        var look = Asset<Data_LookForPlayer>("timeBetweenTurn", 1f);
        var melee = Asset<Data_MeleeAttack>("whatIsPlayer", player, "attackRadius", 0.8f, "attaqueDamage", 10f);
        var stun = Asset<Data_StunState>("stunKnockBackAngle", new Vector2(1, 2), "stunTime", 1f, "stunKnockbackSpeed", 5f);
        var range = Asset<Data_RangeAttackState>("projectile", arrow, "projectileDamage", 5f);

        Insect insect = Enemy<Insect>("Insect", 46, 3, coinLoot, hitParticle, out Transform attack, "attackPlayer");
        Set(insect, "meleeAttackPos", attack, "idleStateData", idle, "moveStateData", move, "playerDetectedData", detected, "chargeData", charge,
            "lookForPlayerData", look, "meleAttackData", melee, "stunStateData", stun, "deadStateData", dead);
        Archer archer = Enemy<Archer>("Archer", 60, 3, lifeLoot, hitParticle, out attack, "attack", "rangeAttack");
        Set(archer, "meleeAttackPos", attack, "data_MoveState", move, "data_IdleState", idle, "data_PlayerDetected", detected, "data_MeleeAttack", melee,
            "data_LookForPlayer", look, "data_StunState", stun, "data_DeadState", dead, "data_RangeAttackState", range,
            "Data_DodgeState", Asset<Data_DodgeState>("dodgeAngle", new Vector2(1, 1)));
        Wizard wizard = Enemy<Wizard>("Wizard", 74, 5, xpLoot, hitParticle, out attack, "attack1", "attack2");
        Set(wizard, "attackPosition", attack, "rangeAttackPosition", attack, "data_MoveState", move, "data_IdleState", idle, "data_PlayerDetected", detected,
            "data_ChargeState", charge, "data_LookForPlayer", look, "data_MeleeAttack", melee, "data_DeadState", dead, "data_RangeAttackState", range,
            "data_MeleeAttack2", Asset<Data_MeleeAttack>("whatIsPlayer", player, "attackRadius", 1.5f, "attaqueDamage", 20f));
    }

    static T Enemy<T>(string name, float x, float health, GameObject loot, GameObject hitParticle, out Transform attack, params string[] attacks) where T : Entity
    {
        GameObject root = Root(name, x, 0.5f);
        T entity = root.AddComponent<T>();
        GameObject alive = Obj("Alive", root.transform, 0, 0, EnemyLayer);
        Box(alive, 1, 1);
        alive.AddComponent<Rigidbody2D>().gravityScale = 4;
        Animator animator = alive.AddComponent<Animator>();
        alive.AddComponent<AnimationToStateMachine>();
        Transform Point(string n, float px, float py) => Obj(n, alive.transform, px, py).transform;
        attack = Point("AttackPosition", 0.8f, 0);
        var data = Asset<Data_Entity>("maxHealth", health, "stunResistance", 2f, "stunRecoveryTime", 2f, "damageHopSpeed", 5f, "wallCheckDistance", 0.3f,
            "ledgeCheckDistance", 0.5f, "groundCheckRadius", 0.2f, "minDistanceDetected", 4f, "maxDistanceDetected", 6f, "closeRangeAction", 1f,
            "hitParticle", hitParticle, "whatIsTouched", 1 << GroundLayer, "whatIsPlayer", 1 << PlayerLayer);
        Set(entity, "dataEntity", data, "lootItemList", new[] { loot }, "hitClip", sound, "minXPGive", 100, "maxXPGive", 200,
            "wallCheckTransform", Point("WallCheck", 0.5f, 0), "ledgeCheckTransform", Point("LedgeCheck", 0.7f, -0.4f),
            "playerCheck", Point("PlayerCheck", 0.5f, 0), "groundCheck", Point("GroundCheck", 0, -0.5f));
        foreach (string parameter in attacks)
        {
            Host.AddAnimationEvent(animator, parameter, "TriggerAttack", 0.2f);
            Host.AddAnimationEvent(animator, parameter, "FinishAttack", 0.4f);
        }
        return entity;
    }
}
