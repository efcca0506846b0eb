/*
 * Checks storage rules on the started game's objects. They cover the Player's OldInventory
 * (indexing, lookup by name, add, remove and being full), the Fridge's refusal of warm items, the
 * Backpack Inventory's fall back to the first empty cell, and the Wallet's money checks. Item
 * takes ingredients from the DataBank.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryRuleTests : World
{
    static Ingredient Item(string name) { return DataBank.Instance.GetIngredient(name); }

    [Fact]
    public void OldInventoryAddsRemovesAndFindsByNameAndIndex()
    {
        StartGame();
        var inventory = Get<OldInventory>("Player");
        Assert.True(inventory.AddItem("steak"));
        // The player starts with items in cells 0 to 2, so the first added steak lands in cell 3.
        Assert.Equal(3, Enumerable.Range(0, 6).First(i => inventory[i].name == "steak"));
        Assert.True(inventory.AddItem(Item("tomato")));
        Assert.Equal("steak", inventory.GetItem("steak").name);
        // Indexing by a name that is not held returns an item named Empty instead of failing.
        Assert.Equal("Empty", inventory["butter"].name);
        // Removing by ingredient clears every cell that holds it, so the starting tomato in cell 0
        // and the added one in cell 4 are both gone.
        inventory.RemoveItem(Item("tomato"));
        Assert.Equal("Empty", inventory[0].name);
        Assert.Equal("Empty", inventory[4].name);
        inventory.RemoveItem(1);
        // The out-of-range remove at 7 and the write at 9 raise no error, and cell 9 still reads
        // Empty afterward.
        inventory.RemoveItem(7);
        inventory[9] = Item("egg");
        Assert.Equal("Empty", inventory.GetItem(1).name);
        Assert.Equal("Empty", inventory.GetItem(9).name);
        for (int i = 0; i < 7; i++) Assert.True(inventory.AddItem("egg"));
        // Seven more eggs are accepted, and the eighth add returns false once no room is left.
        Assert.False(inventory.AddItem("egg"));
    }

    [Fact]
    public void RestrictedColdInventoryTakesOnlyColdItems()
    {
        StartGame();
        var fridge = Get<OldInventory>("Fridge");
        // Bread and tomato are refused by the Fridge while butter and bass are taken, and bass
        // lands in cell 1 after the butter.
        Assert.False(fridge.AddItem("bread"));
        Assert.False(fridge.AddItem(Item("tomato")));
        Assert.True(fridge.AddItem("butter"));
        Assert.True(fridge.AddItem(Item("bass")));
        Assert.Equal("bass", fridge[1].name);
    }

    [Fact]
    public void InventoryFallsBackToTheFirstEmptyCellAndTakesOut()
    {
        StartGame();
        var backpack = Get<Inventory>("Backpack");
        // Cell 0 is taken, so the egg goes to the first empty cell, which is 2; the backpack holds
        // tomatoes in cells 0, 1 and 4.
        Assert.True(backpack.AddIngredient(Item("egg"), 0));
        Assert.Equal("egg", backpack.GetIngredient(2).name);
        Assert.True(backpack.IsCompatible(Item("egg")));
        Assert.Equal("egg", backpack.TakeIngredient(2).name);
        Assert.True(backpack.IsEmpty(2));
        for (int i = 0; i < 3; i++) Assert.True(backpack.AddIngredient(Item("bread"), 1));
        // The three breads fill the empty cells 2, 3 and 5, so FirstEmpty gives -1 and a fourth
        // add fails.
        Assert.Equal(-1, backpack.FirstEmpty());
        Assert.False(backpack.AddIngredient(Item("bread"), 1));
    }

    [Fact]
    public void WalletChecksAndMovesMoney()
    {
        StartGame();
        var wallet = Get<Wallet>("Player");
        Assert.True(wallet.CanBuy(3));
        Assert.False(wallet.CanBuy(4));
        wallet.AddMoney(5);
        wallet.RemoveMoney(10);
        // The wallet starts at 3, so CanBuy(3) is true and CanBuy(4) is false. Adding 5 gives 8
        // and removing 10 gives -2, so the balance may go negative, and then even CanBuy(0) is
        // false.
        Assert.Equal(-2, wallet.GetMoney());
        Assert.False(wallet.CanBuy(0));
    }
}
