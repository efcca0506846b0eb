/*
 * Checks the restaurant screen after StartGame. This covers the clock and cash, the pause menu and
 * its confirm panel, the recipe and client panels, the book's slide and tabs, the recipe texts,
 * paging and details in the inventory tab, the calendar and seasons, language switching, and the
 * FPS counter. Text reads a UI Text by object name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : World
{
    static string Text(string name) { return Get<Text>(name).text; }

    [Fact]
    public void HudClockPauseMenuPanelsAndCash()
    {
        StartGame();
        Host.RunSeconds(5);
        // After five seconds the clock reads "0 : 05 " with a trailing space. The cash starts at
        // "$ 3", and money added by code shows after the next frame.
        Assert.Equal("0 : 05 ", Text("Clock"));
        Assert.Equal("$ 3", Text("Cash"));
        Get<Wallet>("Player").AddMoney(4);
        Host.RunFrame();
        Assert.Equal("$ 7", Text("Cash"));

        Host.Click(Find("PauseButton"));
        // Pause sets timeScale to 0 and turns off world raycasts. MenuButton opens the confirm
        // panel and MenuNo goes back to the pause panel; doing it twice shows the confirm panel
        // can be opened again.
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameManager.Instance.IsWorldRaycast());
        Assert.True(Active("PausePanel"));
        Assert.False(Active("GamePanel"));
        Host.Click(Find("MenuButton"));
        Assert.True(Active("ValidatePanel"));
        Host.Click(Find("MenuNo"));
        Assert.True(Active("PausePanel"));
        Host.Click(Find("MenuButton"));
        Assert.True(Active("ValidatePanel"));
        Host.Click(Find("MenuNo"));
        Assert.True(Active("PausePanel"));
        Host.Click(Find("ResumeButton"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameManager.Instance.IsWorldRaycast());
        Assert.True(Active("GamePanel"));

        // The recipe and client buttons each toggle: the first click opens both panels and the
        // second click closes both.
        Host.Click(Find("RecipeButton"));
        Host.Click(Find("ClientButton"));
        Assert.True(Active("CurrentRecipePanel") && Active("ClientPanel"));
        Host.Click(Find("RecipeButton"));
        Host.Click(Find("ClientButton"));
        Assert.False(Active("CurrentRecipePanel") || Active("ClientPanel"));
        Commands.Tap(Find("Floor"));
        Host.RunSeconds(3);
        // A floor tap after the panels close moves the player, so world input works again.
        Assert.NotEqual(0, Find("Player").transform.position.x);
    }

    [Fact]
    public void BookSlidesUpAndDownAndShowsOneTabAtATime()
    {
        StartGame();
        Host.Click(Find("OpenBook"));
        var book = Find("Book").transform;
        // The book starts below and slides up to y 0 within 1.1 seconds, with world raycasts off
        // while it is open.
        Assert.True(book.localPosition.y < 0);
        Host.RunSeconds(1.1f);
        Assert.Equal(0, book.localPosition.y);
        Assert.False(GameManager.Instance.IsWorldRaycast());
        Assert.True(Active("RecipeTab"));
        Host.Click(Find("InventoryTabButton"));
        // The tabs show one at a time, in the order recipe, menu, inventory, map.
        Assert.Equal(new[] { false, false, true, false }, new[] { "RecipeTab", "MenuTab", "InventoryTab", "MapTab" }.Select(Active));
        Host.Click(Find("MapTabButton"));
        Assert.Equal(new[] { false, false, false, true }, new[] { "RecipeTab", "MenuTab", "InventoryTab", "MapTab" }.Select(Active));
        Host.Click(Find("CloseBook"));
        // Closing hides the background at once. After the slide, the book is inactive at y -1000.
        Assert.False(Active("Background"));
        Host.RunSeconds(1.1f);
        Assert.False(Active("Book"));
        Assert.Equal(-1000, book.localPosition.y);
        Host.Click(Find("OpenBook"));
        // Reopening shows the recipe tab again, not the map tab that was last chosen.
        Assert.True(Active("RecipeTab"));
        Assert.False(Active("MapTab"));
        Host.Click(Find("CloseBook"));
        Host.RunSeconds(2);
        Assert.False(Active("Book"));
        Host.Click(Find("OpenBook"));
        Host.Click(Find("LoadPotager"));
        Host.RunFrames(2);
        Assert.Equal("Potager", Host.ActiveSceneName);
    }

    [Fact]
    public void RecipeButtonsShowTheirRecipeAndKeysAAndBSwitchTheOtherBook()
    {
        StartGame();
        Host.Click(Find("OpenBook"));
        Host.Click(Find("TarteAuxLegumes"));
        Assert.Equal("Tarte Aux Legumes Du Soleil", Text("BookRecipeName"));
        Assert.StartsWith("Etape 1:\nLaver et couper", Text("BookSteps"));
        Assert.Equal("Ingrediants\n", Text("BookIngredients"));
        Assert.StartsWith("Cook for : 6 peoples", Text("BookPreparation"));
        Host.Click(Find("GaspachoLegumes"));
        Assert.Equal("Gaspacho De Legumes", Text("BookRecipeName"));

        // The A and B keys fill the other recipe display (ReceipeName and related objects) with
        // Tartiflette and then Pattes Bolo. Each of the five steps ends in a blank line, so
        // splitting on "\n\n" gives six pieces, and subtracting one counts five.
        Host.Key(KeyCode.A);
        Host.RunFrame();
        Assert.Equal("Tartiflette", Text("ReceipeName"));
        Assert.Equal(5, Text("ReceipeSteps").Split("\n\n").Length - 1);
        Assert.EndsWith("5 - Faites cuire à four chaud (220°C) pendant 20 à 30 min.\n\n", Text("ReceipeSteps"));
        Host.Key(KeyCode.B);
        Host.RunFrame();
        Assert.Equal("Pattes Bolo", Text("ReceipeName"));
        Assert.Equal("receipe", Get<Image>("ReceipeImage").sprite.name);
    }

    [Fact]
    public void InventoryTabPagesTheItemsAndShowsTheSelectedOnesDetails()
    {
        StartGame();
        Get<OldInventory>("Player")[7] = DataBank.Instance.GetIngredient("steak");
        Host.Click(Find("OpenBook"));
        Host.Click(Find("InventoryTabButton"));
        // Player cells 0 to 2 show tomato, zucchini and bread, and cell 3 shows the empty icon at
        // half scale. A page holds six slots, so the steak in cell 7 appears as ItemSlot1 on page
        // two.
        Assert.Equal(new[] { "tomato", "zucchini", "bread", "emptyIcon" }, Enumerable.Range(0, 4).Select(i => Get<Image>("ItemSlot" + i).sprite.name));
        Assert.Equal(0.5f, Find("ItemSlot3").transform.localScale.x);
        Assert.Equal(1, Find("ItemSlot0").transform.localScale.x);
        Host.Click(Find("ItemSlot1"));
        Assert.Equal("Courgette", Text("ItemName"));
        Assert.Equal("Prix : 2", Text("ItemPrice"));
        Assert.Equal("Conserver à température ambiante", Text("ItemStorage"));
        Assert.Equal("Cultivable en 3 jours", Text("ItemCropTime"));
        Assert.Equal("summer", Get<Image>("ItemSeason").sprite.name);
        Host.Click(Find("DownPage"));
        // Turning the page closes the detail panel. Clicking an empty slot, ItemSlot0 on page two
        // (cell 6), also leaves it closed.
        Assert.False(Active("SelectedPanel"));
        Assert.Equal("steak", Get<Image>("ItemSlot1").sprite.name);
        Assert.Equal("emptyIcon", Get<Image>("ItemSlot5").sprite.name);
        Host.Click(Find("ItemSlot1"));
        Assert.Equal("Conserver au froid", Text("ItemStorage"));
        // Steak is not a crop, so its crop-time text is empty.
        Assert.Equal("", Text("ItemCropTime"));
        Host.Click(Find("ItemSlot0"));
        Assert.False(Active("SelectedPanel"));
        Host.Click(Find("UpPage"));
        Assert.Equal("tomato", Get<Image>("ItemSlot0").sprite.name);
        // Back on the first page, UpPage cannot be clicked.
        Assert.False(Get<Button>("UpPage").interactable);
    }

    [Fact]
    public void CalendarAdvancesBySpaceOrButtonAndWrapsSeasons()
    {
        StartGame();
        Assert.Equal("01/15", Text("Date"));
        Host.Key(KeyCode.Space);
        Host.RunFrame();
        Assert.Equal("02/15", Text("Date"));
        Host.Click(Find("AddDay"));
        Assert.Equal("03/15", Text("Date"));
        // The date counts day and days per season, 15. From day 3, thirteen days reach day 16,
        // which wraps to 01/15 of summer. Forty-five more days pass three seasons and reach
        // spring.
        for (int i = 0; i < 13; i++) Stats.AddDay();
        Assert.Equal("01/15", Text("Date"));
        Assert.Equal("summer", Get<Image>("Season").sprite.name);
        for (int i = 0; i < 45; i++) Stats.AddDay();
        Assert.Equal(Season.Spring, Stats.GetDate().season);
        Assert.Equal("spring", Get<Image>("Season").sprite.name);
    }

    [Fact]
    public void LanguageSwitchesLabelsAndItemDetails()
    {
        StartGame();
        Host.Click(Find("OpenBook"));
        Host.Click(Find("InventoryTabButton"));
        Stats.SetLanguages(Languages.English);
        Assert.Equal(new[] { "Recipes", "Inventory", "Map" }, new[] { "RecipesLabel", "InventoryLabel", "MapLabel" }.Select(Text));
        Host.Click(Find("ItemSlot0"));
        Assert.Equal("Tomato", Text("ItemName"));
        Assert.Equal("Price : 2", Text("ItemPrice"));
        Assert.Equal("Store at room temperature", Text("ItemStorage"));
        Assert.Equal("Cultivable in 3 days", Text("ItemCropTime"));
        Stats.SetLanguages(Languages.French);
        Host.Click(Find("ItemSlot0"));
        Assert.Equal("Tomate", Text("ItemName"));
        Assert.Equal("Inventaire", Text("InventoryLabel"));
        // The label is fetched before leaving the scene. A later language switch does not change
        // that old label, so it still reads Inventaire.
        var label = Get<Text>("InventoryLabel");
        Host.Click(Find("GardenButton"));
        Host.RunFrames(2);
        Stats.SetLanguages(Languages.English);
        Assert.Equal("Inventaire", label.text);
    }

    [Fact]
    public void FpsCounterKeepsUpdatingWhileTimeIsStopped()
    {
        StartGame();
        Host.RunSeconds(1);
        Assert.Equal("FPS : 60", Text("FPS"));
        Host.Click(Find("PauseButton"));
        // The counter text is cleared while paused and is filled in again within 0.3 seconds, even
        // though timeScale is 0.
        Get<Text>("FPS").text = "";
        Host.RunSeconds(0.3f);
        Assert.Equal("FPS : 60", Text("FPS"));
    }
}
