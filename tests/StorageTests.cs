/*
 * Exercises the transfer menu used by both the Fridge and the Shop. It checks opening it by
 * walking to the station, pausing time and world raycasts, drag and drop between PlayerGrid and
 * StockGrid slots, refusing warm items in the fridge, buying and selling through the Wallet,
 * scrolling by line, and the starting items set by fillers. Slots are named by grid plus
 * "/Slot(Clone)#n", counting from 1, and Move presses on one slot and releases on another.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StorageTests : World
{
    static GameObject Slot(string grid, int n) { return Find(grid + "/Slot(Clone)#" + n); }

    static string Sprite(string grid, int n) { return Slot(grid, n).GetComponent<Image>().sprite.name; }

    static void Move(string fromGrid, int from, string toGrid, int to)
    {
        var target = Slot(toGrid, to);
        Host.Press(Slot(fromGrid, from));
        Host.Release(target);
    }

    void Open(string station)
    {
        StartGame();
        Commands.Tap(Find(station));
        // Four seconds let the player walk into the station's zone.
        Host.RunSeconds(4);
        Assert.True(Active("TransferMenu"));
    }

    static Wallet Wallet() { return Get<Wallet>("Player"); }

    [Fact]
    public void FridgeZoneOpensTheMenuStoppingTimeAndTapsUntilItCloses()
    {
        Open("Fridge");
        // Player slots 1 to 4 show cells 0 to 3, and fridge slots show the fridge's own empty
        // icon.
        Assert.Equal("emptyFridgeIcon", Sprite("StockGrid", 1));
        Assert.Equal(new[] { "tomato", "zucchini", "bread", "emptyIcon" }, Enumerable.Range(1, 4).Select(i => Sprite("PlayerGrid", i)));
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameManager.Instance.IsWorldRaycast());
        Host.Click(Find("Close"));
        Assert.False(Active("TransferMenu"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameManager.Instance.IsWorldRaycast());
    }

    [Fact]
    public void DragMovesAndSwapsItemsAndTheColdFridgeRefusesWarmOnes()
    {
        Open("Fridge");
        // A drop on an empty slot moves the item and a drop on a filled slot swaps the two. A
        // tomato dropped on the fridge is refused and stays where it was.
        Move("PlayerGrid", 1, "PlayerGrid", 5);
        Assert.Equal("emptyIcon", Sprite("PlayerGrid", 1));
        Assert.Equal("tomato", Sprite("PlayerGrid", 5));
        Move("PlayerGrid", 2, "PlayerGrid", 3);
        Assert.Equal("bread", Sprite("PlayerGrid", 2));
        Assert.Equal("zucchini", Sprite("PlayerGrid", 3));
        Move("PlayerGrid", 5, "StockGrid", 1);
        Assert.Equal("emptyFridgeIcon", Sprite("StockGrid", 1));
        Assert.Equal("tomato", Sprite("PlayerGrid", 5));

        // The steak goes into cell 0 while the menu is open, and closing and reopening rebuilds
        // the grids.
        Get<OldInventory>("Player")[0] = DataBank.Instance.GetIngredient("steak");
        Host.Click(Find("Close"));
        Commands.Tap(Find("Fridge"));
        Host.RunFrames(2);
        Move("PlayerGrid", 1, "StockGrid", 2);
        Assert.Equal("steak", Sprite("StockGrid", 2));
        Assert.Equal("steak", Get<OldInventory>("Fridge")[1].name);
        Move("StockGrid", 2, "PlayerGrid", 1);
        Assert.Equal("steak", Sprite("PlayerGrid", 1));
        // A move between player and fridge costs nothing, so the money stays at 3.
        Assert.Equal(3, Wallet().GetMoney());
    }

    [Fact]
    public void ShopPricesBuyingSellingAndSwappingGoThroughTheWallet()
    {
        Open("Shop");
        var price = Slot("StockGrid", 3).GetComponentInChildren<Text>();
        // Bread costs 3 and its price is black while it can be bought. Buying it leaves 0, and the
        // tomato's price turns red.
        Assert.Equal("$3", price.text);
        Assert.Equal(Color.black, price.color);
        Move("StockGrid", 3, "PlayerGrid", 4);
        Assert.Equal(0, Wallet().GetMoney());
        Assert.Equal("bread", Sprite("PlayerGrid", 4));
        Assert.Equal(Color.red, Slot("StockGrid", 1).GetComponentInChildren<Text>().color);
        // With no money, dragging the tomato out of the shop is refused.
        Move("StockGrid", 1, "PlayerGrid", 5);
        Assert.Equal("tomato", Sprite("StockGrid", 1));
        Assert.Equal("emptyIcon", Sprite("PlayerGrid", 5));
        Move("PlayerGrid", 2, "StockGrid", 3);
        // Selling the zucchini into shop slot 3 pays 2. Then swapping the shop's tomato for the
        // player's bread pays 2 and earns 3, which gives 3.
        Assert.Equal(2, Wallet().GetMoney());
        Assert.Equal("$ 2", Get<Text>("Money").text);
        Move("StockGrid", 1, "PlayerGrid", 4);
        Assert.Equal(3, Wallet().GetMoney());
        Assert.Equal("tomato", Sprite("PlayerGrid", 4));
        Assert.Equal("bread", Sprite("StockGrid", 1));
    }

    [Fact]
    public void ScrollingShowsTheShopsNextLineAndTurnsTheArrowsOffAtTheEnds()
    {
        Open("Shop");
        Assert.False(Get<Button>("UpLeft").interactable);
        Assert.True(Get<Button>("DownRight").interactable);
        Host.Click(Find("DownLeft"));
        // The stock grid scrolls by lines of three, so after one DownLeft its first slot shows
        // cell 3. The arrows turn off at each end.
        Assert.Equal(3, Slot("StockGrid", 1).GetComponent<OldItemSlot>().GetInfo().index);
        Assert.Equal("emptyFridgeIcon", Sprite("StockGrid", 1));
        Assert.False(Get<Button>("DownLeft").interactable);
        Assert.True(Get<Button>("UpLeft").interactable);
        Host.Click(Find("UpLeft"));
        Assert.Equal("tomato", Sprite("StockGrid", 1));
        Assert.False(Get<Button>("UpLeft").interactable);

        Host.Click(Find("DownLeft"));
        Host.Click(Find("DownRight"));
        Host.Click(Find("Close"));
        Commands.Tap(Find("Fridge"));
        Host.RunSeconds(4);
        // Reopening at the fridge shows six stock slots and resets the player grid's scroll to
        // cell 0.
        Assert.Equal(6, Find("StockGrid").transform.childCount);
        Assert.Equal(0, Slot("PlayerGrid", 1).GetComponent<OldItemSlot>().GetInfo().index);
        Assert.True(Get<Button>("DownRight").interactable);

        Host.Click(Find("Close"));
        foreach (var inventory in new[] { Get<OldInventory>("Shop"), Get<OldInventory>("Player") })
        {
            Host.SetField(inventory, "capacity", 12);
            // Both inventories are replaced with twelve Empty cells. Six slots show at a time, so
            // two scrolls of three reach cell 6 and turn off both down arrows.
            Host.SetField(inventory, "ingredients", Enumerable.Repeat(DataBank.EmptyIngredient, 12).ToArray());
        }
        Commands.Tap(Find("Shop"));
        Host.RunSeconds(6);
        for (int i = 0; i < 2; i++)
        {
            Host.Click(Find("DownLeft"));
            Host.Click(Find("DownRight"));
        }
        Assert.Equal(6, Slot("StockGrid", 1).GetComponent<OldItemSlot>().GetInfo().index);
        Assert.Equal(6, Slot("PlayerGrid", 1).GetComponent<OldItemSlot>().GetInfo().index);
        Assert.False(Get<Button>("DownLeft").interactable || Get<Button>("DownRight").interactable);
    }

    [Fact]
    public void FillersPutTheirItemsAsTheirCodeSays()
    {
        StartGame();
        var shop = Get<OldInventory>("Shop");
        // The shop filler puts tomato, zucchini and bread in cells 0 to 2. The backpack holds
        // tomatoes in cells 0, 1 and 4, and the unknown name PilouPilou is logged during the fill.
        Assert.Equal(new[] { "tomato", "zucchini", "bread", "Empty" }, Enumerable.Range(0, 4).Select(i => shop[i].name));
        var backpack = Get<Inventory>("Backpack");
        Assert.Equal(new[] { "tomato", "tomato", "Empty", "Empty", "tomato", "Empty" }, Enumerable.Range(0, 6).Select(i => backpack.GetIngredient(i).name));
        Assert.True(Logged("Unknow name : PilouPilou"));
    }
}
