/*
 * Drives the inventory, coin, market and crafting code through Run command strings and checks the
 * text Commands.Render produces, along with the Inventor, CoinManager and InventoryUI singletons.
 * Pickups are placed at (0, 0.5). Slots and market rows are worked through "send" strings that
 * name an object and a method. Each test then compares slot contents, counts, and HUD or panel
 * text.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ItemTests : Play
{
    static Inventor Inv => Inventor.Instance;
    static CoinManager Coins => CoinManager.Instance;
    static string View => Commands.Render() + "\n";
    /// <summary>
    /// The rendered view gets an added newline so that a search can end in "\n" to mark the last
    /// entry of a line. The whole view is used as the failure message.
    /// </summary>
    static void Sees(string text) => Assert.True(View.Contains(text), View);
    static InventoryItems ItemOf(string pickup) => Get<InventoryItems>(C<PickUpItems>(pickup), "inventoryItems");
    static bool IconShown(int slot) => O("Slot" + slot).transform.Find("Icon").gameObject.activeSelf;
    static int[] Filled => Enumerable.Range(0, Inv.NumeroOfSlots).Where(i => Inv.InventoryItems[i] != null).ToArray();

    [Fact]
    public void I1_TouchingAPickupStoresItSoundsAndGoes()
    {
        O("Audio").SetActive(false); // so the pickup's sound is the only AudioSource left
        Place("Herb", 0, 0.5f);
        Run("wait 2");
        Sees("inventory: 0:Herb x3");
        Assert.True(O("Herb") == null);
        Assert.True(Object.FindObjectOfType<AudioSource>().isPlaying);
    }

    [Fact]
    public void I2_PickupsFillSlotsStacksFirstAndThePanelShowsThem()
    {
        Run("D 40", "I");
        Sees("inventory: 0:Jump Potion x1, 1:Endurance Potion x1");
        Sees("10:Herb x3, 11:Crystal x2");
        Sees("InventoryPanel/Slot10/Quantity: 3");
        Assert.True(IconShown(10));
        Assert.False(IconShown(12));
        // Stacks hold at most 10, as the next test shows. Slot 10 goes from 3 to 10 and the 2 left
        // over go to slot 12, the first empty one, for 12 herbs in all.
        Inv.AddItem(Inv.InventoryItems[10], 9);
        Run("wait 1");
        Sees("InventoryPanel/Slot10/Quantity: 10");
        Sees("InventoryPanel/Slot12/Quantity: 2");
        Assert.True(IconShown(12));
        Assert.Equal(12, Inv.GetQuantityItems("HERB"));
    }

    [Fact]
    public void I2_StacksSplitAndAFullInventoryTakesNothing()
    {
        InventoryItems herb = ItemOf("Herb"), crystal = ItemOf("Crystal");
        // Adding a quantity of 0 stores nothing. The 25 herbs then fill slots 0 to 2 as 10, 10 and
        // 5.
        Inv.AddItem(crystal, 0);
        Inv.AddItem(herb, 25);
        Sees("inventory: 0:Herb x10, 1:Herb x10, 2:Herb x5\n");
        // 25 + 140 = 165 herbs would need 17 stacks, but the 16 slots take only 160. So 5 are lost
        // and the crystal finds no room.
        Inv.AddItem(herb, 140);
        Inv.AddItem(crystal, 1);
        Assert.Equal(16, Filled.Length);
        Assert.Equal(160, Inv.GetQuantityItems("HERB"));
        Assert.Equal(0, Inv.GetQuantityItems("CRYSTAL"));
    }

    [Fact]
    public void I3_UseAndRemoveTakeOneAndAnEmptySlotDoesNothing()
    {
        Run("D 40");
        // Slot 15 is empty, so both messages sent to it change nothing. Of the 12 filled slots
        // only slot 8 empties, while slot 10 keeps 2 herbs.
        Run("send Slot8 UseItemSlot", "send Slot10 RemoveItem", "send Slot15 UseItemSlot", "send Slot15 RemoveItem");
        Sees("HUD/Life: 70/80");
        Assert.Null(Inv.InventoryItems[8]);
        Assert.False(IconShown(8));
        Assert.Equal(2, Inv.GetQuantityItems("HERB"));
        Assert.Equal(11, Filled.Length);
    }

    [Fact]
    public void I4_ClickAFilledSlotThenAnEmptyOneMovesTheItem()
    {
        Run("D 40", "I", "send Slot0 ClickSlot", "send Slot15 ClickSlot");
        Sees("15:Jump Potion x1");
        Assert.Null(Inv.InventoryItems[0]);
        Assert.True(IconShown(15));
        Assert.False(IconShown(0));
        Assert.Equal(-1, InventoryUI.Instance.InitialIndex);
    }

    [Fact]
    public void I4_NoMoveOntoAFilledSlotAndAnEmptiedHeldSlotIsLetGo()
    {
        Run("D 40", "send Slot14 ClickSlot", "send Slot1 ClickSlot", "send Slot2 ClickSlot");
        Assert.Equal("Endurance Potion", Inv.InventoryItems[1].name);
        Assert.Equal("Small Mana Potion", Inv.InventoryItems[2].name);
        // Slot 1's single Endurance Potion is used up while that slot is held. Were it still held,
        // the Slot0 click would be a move onto a filled slot, yet the Jump Potion reaches slot 13.
        Run("send Slot1 UseItemSlot", "send Slot0 ClickSlot", "send Slot13 ClickSlot");
        Assert.Equal(-1, InventoryUI.Instance.InitialIndex);
        Assert.Equal("Jump Potion", Inv.InventoryItems[13].name);
    }

    [Theory]
    [InlineData("JumpPotion", "Give 1 jump", "StatsPanel/Jumps: 2 / 3")]
    [InlineData("EndurancePotion", "Improve By 20 Current Endurance", "StatsPanel/PlayerMana: 70 / 80")]
    [InlineData("SmallManaPotion", "Add 10 on current Mana", "StatsPanel/PlayerMana: 60 / 80")]
    [InlineData("DamagePotion", "Improve 1 Damage", "StatsPanel/Damage: 2 / 10")]
    [InlineData("MaxLifePotion", "Upgrade by 10 max life", "StatsPanel/PlayerLife: 50 / 90")]
    [InlineData("MaxEndurancePotion", "Improve By 10 Max Endurance", "StatsPanel/PlayerMana: 50 / 90")]
    [InlineData("SpeedPotion", "Give 1 speed", "StatsPanel/Speed: 21 / 50")]
    [InlineData("SmallLifePotion", "Give 20 on current life", "StatsPanel/PlayerLife: 70 / 80")]
    [InlineData("XPPotion", "", "HUD/XP: 500/1000")]
    [InlineData("Herb", "", "inventory: 0:Herb x2")]
    [InlineData("Market3", "Add 100 coin", "HUD/Coins: 150")]
    public void I5_EachItemAppliesItsEffectAndDescribesIt(string source, string description, string shown)
    {
        // Buying Market3 at 50 from the starting 100 coins, then using it for 100, gives the 150
        // expected.
        if (source.StartsWith("Market")) Run($"send {source} BuyItem");
        else
        {
            Place(source, 0, 0.5f);
            Run("wait 2");
        }
        // The item and its quantity are read before use so the check can see exactly one taken.
        // The description is still read from the same item after its slot may have emptied.
        InventoryItems item = Inv.InventoryItems[0];
        int count = item.quantity;
        Run("M", "send Slot0 UseItemSlot");
        Sees(shown);
        Assert.Equal(count - 1, Inv.GetQuantityItems(item.ID));
        Assert.Equal(description, item.DescriptionItemCrafting());
    }

    [Fact]
    public void I5_StrengthPotionMakesTheNextHitTakeMore()
    {
        Place("StrengthPotion", 0, 0.5f);
        Run("wait 2");
        Assert.Equal("Give 1 damage", Inv.InventoryItems[0].DescriptionItemCrafting());
        Run("send Slot0 UseItemSlot");
        Vector3 insect = O("Insect").transform.Find("Alive").position;
        Place("Player", insect.x - 1.5f, 0.5f);
        // E2_EnemyHit leaves 2 health after a plain hit, so the 1 expected here means the potion's
        // extra damage point counted.
        Run("H", "wait 10");
        Assert.Equal(1f, C<Insect>("Insect").CurrentHealth);
    }

    [Fact]
    public void I5_PotionsAtTheirLimitAreKept()
    {
        Run("D 40");
        PlayerAbility ability = PlayerAbility.Instance;
        PlayerLife life = C<PlayerLife>("Player");
        PlayerMana mana = PlayerMana.Instance;
        // Each stat is set to its limit, and life and mana to a full 100. Of the first ten slots
        // only 7 and 9 are used up, so every other potion there is kept.
        ability.JumpAmount = 3;
        ability.DamageAbility = 10;
        ability.SpeedTemp = 50;
        life.MaxHealth = life.Health = 100;
        mana.MaxMana = mana.CurrentMana = 100;
        for (int i = 0; i < 10; i++) Run($"send Slot{i} UseItemSlot");
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 8, 10, 11 }, Filled);
        Assert.Equal((3, 10f, 50f, 100f, 100f, 100f, 100f),
            (ability.JumpAmount, ability.DamageAbility, ability.SpeedAbility, life.MaxHealth, life.Health, mana.MaxMana, mana.CurrentMana));
    }

    [Fact]
    public void I6_ACoinAddsItsAmountSoundsAndGoes()
    {
        O("Audio").SetActive(false);
        Run("D 8");
        Sees("HUD/Coins: 150");
        Assert.True(O("Coin") == null);
        Assert.True(Object.FindObjectOfType<AudioSource>().isPlaying);
        // The coin adds 50 to the starting 100, and the total is also saved under MY_COIN.
        Assert.Equal(150, PlayerPrefs.GetInt("MY_COIN"));
    }

    [Fact]
    public void I6_RemoveRefusesMoreThanHeldAndEachGameStartsFromItsAmount()
    {
        // 101 is more than the 100 held, so nothing is taken. Taking 60 leaves 40, which is also
        // saved, yet scene 1 starts again at 100.
        Coins.RemoveCoin(101);
        Assert.Equal(100, Coins.CoinTotal);
        Coins.RemoveCoin(60);
        Assert.Equal((40, 40), (Coins.CoinTotal, PlayerPrefs.GetInt("MY_COIN")));
        SceneManager.LoadScene(1);
        Run("wait 2");
        Sees("HUD/Coins: 100");
    }

    [Fact]
    public void I7_MarketSetsTheQuantityAndBuys()
    {
        Place("Player", 23, 0.5f);
        Run("wait 2", "E", "wait 1");
        Sees("MarketPanel/Market0/Name: Herb | MarketPanel/Market0/Price: 10 | MarketPanel/Market0/Quantity: 1");
        // Two adds and one subtract leave a quantity of 2 at 10 each. Buying costs 20 of the 100
        // coins and resets the quantity to 1.
        Run("send Market0 AddItemToSell", "send Market0 AddItemToSell", "send Market0 SubstractItemToBuy");
        Sees("Market0/Price: 20 | MarketPanel/Market0/Quantity: 2");
        Run("send Market0 BuyItem");
        Sees("inventory: 0:Herb x2");
        Sees("HUD/Coins: 80");
        Sees("Market0/Price: 10 | MarketPanel/Market0/Quantity: 1");
    }

    [Fact]
    public void I7_MarketKeepsToWhatIsAffordable()
    {
        // Market3 costs 50 each, so a third add would reach 150, past the 100 held, and is
        // refused. Subtracting stops at 1.
        Run("send UI OpenMarketPanel", "send Market3 AddItemToSell", "send Market3 AddItemToSell", "send Market3 AddItemToSell");
        Sees("Market3/Price: 100 | MarketPanel/Market3/Quantity: 2");
        Run("send Market3 SubstractItemToBuy", "send Market3 SubstractItemToBuy");
        Sees("Market3/Price: 50 | MarketPanel/Market3/Quantity: 1");
        // With 10 coins left, buying from Market2 stores nothing and takes nothing.
        Coins.RemoveCoin(90);
        Run("send Market2 BuyItem");
        Sees("inventory: empty");
        Assert.Equal(10, Coins.CoinTotal);
    }

    [Fact]
    public void I8_CraftingShowsTheRecipeAndCrafts()
    {
        Run("D 40");
        Place("Player", 19, 0.5f);
        Run("wait 2", "E", "send Recipe0 SelectRecipe");
        Sees("Recipe0/Name: Small Life Potion | CraftingPanel/RecipeHolder/Recipe1/Name: Speed Potion");
        // The recipe needs 2 herbs and 1 crystal, against 3 and 2 held. Crafting leaves 1 and 1,
        // which is too few, so the button turns off.
        Sees("CraftingInfoPanel/FirstName: Herb | CraftingPanel/CraftingInfoPanel/SecondName: Crystal | CraftingPanel/CraftingInfoPanel/FirstQuantity: 3/2 | CraftingPanel/CraftingInfoPanel/SecondQuantity: 2/1 | CraftingPanel/CraftingInfoPanel/Message: Recipe Available");
        Sees("ResultName: Small Life Potion | CraftingPanel/CraftingInfoPanel/ResultDescription: Give 20 on current life");
        Assert.True(C<Button>("CraftButton").interactable);
        Run("send Crafting Craft");
        Sees("8:Small Life Potion x2, 9:XP Potion x1, 10:Herb x1, 11:Crystal x1");
        Sees("FirstQuantity: 1/2 | CraftingPanel/CraftingInfoPanel/SecondQuantity: 1/1 | CraftingPanel/CraftingInfoPanel/Message: Not enough Materials");
        Assert.False(C<Button>("CraftButton").interactable);
    }

    [Fact]
    public void I9_EOpensAndClosesTheCrafterAndMarketerPanels()
    {
        Run("D 48", "E");
        Sees("windows: CraftingPanel\n");
        Run("E");
        Sees("windows: none");
        Run("E", "send Recipe0 SelectRecipe");
        Sees("windows: CraftingPanel, CraftingInfoPanel\n");
        // After "D 10" both crafting windows are closed, and the next "E" opens MarketPanel rather
        // than CraftingPanel.
        Run("D 10");
        Sees("windows: none");
        Run("E");
        Sees("windows: MarketPanel\n");
        Run("E");
        Sees("windows: none");
    }
}
