/*
 * Builds the two canvases of the restaurant scene. Hud creates GameCanvas with a visible game
 * panel and four hidden panels, stores each panel in a GameCanvas field, and binds the buttons to
 * its methods. Book creates InGameCanvas with a hidden book carrying a MovingPanel, and four tab
 * panels switched by BookPanel. It also builds a recipe page, an inventory page whose slot buttons
 * pass their index to OldInventoryPanel, and date and FPS labels. The inventory page shows the
 * player's OldInventory passed in from Game.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The restaurant's screens: the HUD (GameCanvas) and the book (InGameCanvas).</summary>
public static partial class Scenes
{
    /// <summary>GameCanvas, kept across scenes, with its panels and buttons.</summary>
    static void Hud()
    {
        var root = UI("GameCanvas", null);
        var hud = Add<GameCanvas>(root);
        // Only the game panel starts active; the pause, validate, recipe and client panels stay
        // hidden until GameCanvas shows them.
        var game = UI("GamePanel", root.transform);
        var pause = UI("PausePanel", root.transform, 960, 540, false);
        var validate = UI("ValidatePanel", root.transform, 960, 540, false);
        var recipe = UI("CurrentRecipePanel", root.transform, 300, 700, false);
        Label("CurrentRecipeText", recipe.transform, 300, 700, "Vichy carrots");
        var client = UI("ClientPanel", root.transform, 1600, 700, false);
        Label("ClientText", client.transform, 1600, 700, "Client");
        Host.SetField(hud, "pausePanel", pause);
        Host.SetField(hud, "gamePanel", game);
        Host.SetField(hud, "validatePanel", validate);
        Host.SetField(hud, "recipePanel", recipe);
        Host.SetField(hud, "clientPanel", client);
        Host.SetField(hud, "timeInGame", Label("Clock", game.transform, 960, 1040));
        Host.SetField(hud, "cashMoney", Label("Cash", game.transform, 1800, 1040));
        Host.SetField(hud, "debug", Label("Debug", root.transform, 100, 20));
        Host.SetField(hud, "debugImage", Picture("DebugImage", root.transform, 40, 20));
        Btn("PauseButton", game.transform, 60, 1020, hud.Pause, "||");
        Btn("GardenButton", game.transform, 60, 900, hud.LoadKitchenGarden, "Garden");
        Btn("InventoryButton", game.transform, 60, 800, hud.CheckInventory, "Inventory");
        Btn("RecipeButton", game.transform, 60, 700, hud.CurrentReceipe, "Recipe");
        Btn("ClientButton", game.transform, 60, 600, hud.ClientPanel, "Client");
        // Resume is bound to the same Pause method as the pause button.
        Btn("ResumeButton", pause.transform, 960, 600, hud.Pause, "Resume");
        Btn("MenuButton", pause.transform, 960, 480, hud.LoadMenu, "Menu");
        Label("ValidateText", validate.transform, 960, 640, "Back to the menu?");
        // Yes and No call the GameCanvas methods of the same names.
        Btn("MenuYes", validate.transform, 860, 480, hud.Yes, "Yes");
        Btn("MenuNo", validate.transform, 1060, 480, hud.No, "No");
    }

    static void Tab(string name, Transform parent, float x, string french, string english)
    {
        // Each label sits at y 1000 and shows the French text at first, while LanguageText holds
        // both strings.
        Add<LanguageText>(Label(name, parent, x, 1000, french).gameObject, "frenchName", french, "englishName", english);
    }

    /// <summary>InGameCanvas with the sliding book, its four tabs, the calendar and the FPS counter.</summary>
    static void Book(OldInventory playerInventory)
    {
        var root = UI("InGameCanvas", null, 960, 540);
        var canvas = Add<InGameCanvas>(root);
        var background = UI("Background", root.transform, 0, 0, false);
        // The book starts inactive at y -1000, below the screen's bottom edge. Its MovingPanel,
        // with time 1, is what InGameCanvas gets as basePanel.
        var book = UI("Book", root.transform, 0, -1000, false);
        Add<MovingPanel>(book, "time", 1f);
        Host.SetField(canvas, "background", background.transform);
        // GetComponent fetches the MovingPanel that was just added to the book.
        Host.SetField(canvas, "basePanel", book.GetComponent<MovingPanel>());
        // Opening and closing go through lambdas because DisplayBook takes a bool.
        Btn("OpenBook", root.transform, 1800, 100, () => canvas.DisplayBook(true), "Book");
        Btn("CloseBook", book.transform, 1800, 1000, () => canvas.DisplayBook(false), "X");
        // LoadPotager and OpenBook share (1800, 100) but have different parents; AddDay sits above
        // them at y 200.
        Btn("LoadPotager", book.transform, 1800, 100, canvas.LoadPotager, "Garden");
        Btn("AddDay", root.transform, 1800, 200, canvas.AddDay, "+1 day");

        var tabs = Add<BookPanel>(book);
        var recipes = UI("RecipeTab", book.transform);
        var menu = UI("MenuTab", book.transform);
        var inventory = UI("InventoryTab", book.transform);
        var map = UI("MapTab", book.transform);
        Host.SetField(tabs, "recipePanel", recipes.transform);
        Host.SetField(tabs, "menuPanel", menu.transform);
        Host.SetField(tabs, "inventoryPanel", inventory.transform);
        Host.SetField(tabs, "mapPanel", map.transform);
        // Tab buttons get no Btn label; Tab adds a LanguageText label under each one instead.
        var recipesButton = Btn("RecipesButton", book.transform, 200, 1000, tabs.DisplayRecipePanel);
        Tab("RecipesLabel", recipesButton.transform, 200, "Recettes", "Recipes");
        var menuButton = Btn("MenuTabButton", book.transform, 400, 1000, tabs.DisplayMenuPanel);
        Tab("MenuLabel", menuButton.transform, 400, "Menu", "Menu");
        var inventoryButton = Btn("InventoryTabButton", book.transform, 600, 1000, tabs.DisplayInventoryPanel);
        Tab("InventoryLabel", inventoryButton.transform, 600, "Inventaire", "Inventory");
        var mapButton = Btn("MapTabButton", book.transform, 800, 1000, tabs.DisplayMapPanel);
        Tab("MapLabel", mapButton.transform, 800, "Carte", "Map");

        var bookScript = Add<UIBookScript>(recipes, "recipeName", Label("BookRecipeName", recipes.transform, 700, 900),
            "preparationGuide", Label("BookPreparation", recipes.transform, 700, 850), "ingrediants", Label("BookIngredients", recipes.transform, 700, 800),
            "steps", Label("BookSteps", recipes.transform, 700, 500), "image", Picture("BookImage", recipes.transform, 1200, 800));
        // Recipe buttons step down the left side by 100, from y 800 to 400, and each calls its own
        // UIBookScript loader.
        Btn("SaladeTomate", recipes.transform, 200, 800, bookScript.LoadSaladeTomate, "Salade de tomates");
        Btn("SaladeDeFruit", recipes.transform, 200, 700, bookScript.LoadSaladeDeFruit, "Salade de fruits");
        Btn("TarteAuxLegumes", recipes.transform, 200, 600, bookScript.LoadTarteAuxLegumes, "Tarte aux legumes");
        Btn("GaspachoLegumes", recipes.transform, 200, 500, bookScript.LoadGaspachoLegumes, "Gaspacho");
        Btn("CakeAuxLegumes", recipes.transform, 200, 400, bookScript.LoadCakeAuxlegumes, "Cake aux legumes");
        var scroll = Add<ScrollRect>(UI("ReceipeScroll", recipes.transform, 1400, 400));
        // UIReceipeScript sits on the same RecipeTab object as UIBookScript, and its steps label
        // is parented to the scroll view.
        Add<UIReceipeScript>(recipes, "receipeName", Label("ReceipeName", recipes.transform, 1400, 700),
            "ReceipeSteps", Label("ReceipeSteps", scroll.transform, 1400, 400), "scrollRect", scroll,
            "image", Picture("ReceipeImage", recipes.transform, 1400, 800, Blank("receipe")));

        var selected = UI("SelectedPanel", inventory.transform, 1300, 540, false);
        // The details panel starts hidden inside the inventory tab, and OldInventoryPanel is
        // handed it as selectedPanel.
        var details = Add<SelectedPanel>(selected, "image", Picture("ItemImage", selected.transform, 1300, 800),
            "displayName", Label("ItemName", selected.transform, 1300, 700), "season", Picture("ItemSeason", selected.transform, 1500, 700),
            "price", Label("ItemPrice", selected.transform, 1300, 600), "cold", Label("ItemStorage", selected.transform, 1300, 500),
            "cropTime", Label("ItemCropTime", selected.transform, 1300, 400));
        var panel = Add<OldInventoryPanel>(inventory, "inventory", playerInventory, "selectedPanel", details);
        var slots = new Button[6];
        for (int i = 0; i < 6; i++)
        {
            // A fresh copy on each pass: capturing i itself would give every lambda the loop's
            // final value, 6.
            int slot = i;
            // Slots form 3 columns and 2 rows: i % 3 picks x 300, 450 or 600, and i / 3 picks y
            // 700 or 550, so slot 4 lands at (450, 550).
            slots[i] = Btn("ItemSlot" + i, inventory.transform, 300 + 150 * (i % 3), 700 - 150 * (i / 3), () => panel.SelectItem(slot));
        }
        Host.SetField(panel, "slots", slots);
        var up = Btn("UpPage", inventory.transform, 450, 850, panel.UpPage, "^");
        // The up arrow starts non-interactable; the down arrow does not.
        up.interactable = false;
        Host.SetField(panel, "upArrow", up);
        Host.SetField(panel, "downArrow", Btn("DownPage", inventory.transform, 450, 250, panel.DownPage, "v"));

        // InGameCanvas gets its own DisplayDate, built the same way as the one on the garden
        // canvas.
        Add<DisplayDate>(root, "dateText", Label("Date", root.transform, 1700, 1040), "seasonImage", Picture("Season", root.transform, 1600, 1040));
        Add<DisplayFPS>(Label("FPS", root.transform, 100, 1040).gameObject);
    }
}
