/*
 * Registers the five scene builders with Host by name and creates the crop prefabs once; Program
 * then loads First. Splash holds a camera and the splash script. LoadingMenu adds the data, game
 * and input managers and a Loading object that names Game as the next scene. Game lays out the
 * floor, the player and a follow camera, then the stove, storage, HUD and book, and shares the
 * player's OldInventory with the storage filler and the book's inventory tab. Station gives each
 * tappable box a walk-to target as its first child and a trigger zone.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;

/// <summary>
/// The game's scenes, built as their scene files would be, and registered with the engine by name.
/// Engine scene files are not part of this project, so each scene is written here in code.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Must equal one of the names registered below.
    /// </summary>
    public const string First = "Splash";

    public static void Register()
    {
        Host.RegisterScene("Splash", Splash);
        Host.RegisterScene("LoadingMenu", LoadingMenu);
        Host.RegisterScene("Game", Game);
        Host.RegisterScene("MiniGames", MiniGames);
        Host.RegisterScene("Potager", Potager);
        CropPrefabs();
    }

    static void Splash()
    {
        MainCamera(new Vector3(0, 0, -10), Vector3.zero, 5);
        Add<SplashScreen>(Obj("SplashScreen"));
    }

    static void LoadingMenu()
    {
        MainCamera(new Vector3(0, 0, -10), Vector3.zero, 5);
        // Season sprites come in the order always, spring, summer, fall, winter; each is a blank
        // sprite with that name.
        var seasons = new[] { Blank("always"), Blank("spring"), Blank("summer"), Blank("fall"), Blank("winter") };
        Add<DataBank>(Obj("DataBank"), "emptyIcon", Blank("emptyIcon"), "emptyFridgeIcon", Blank("emptyFridgeIcon"),
            "emptyGardenIcon", Blank("emptyGardenIcon"), "seasonIcons", seasons);
        Add<GameManager>(Obj("GameManager"));
        Add<InputManager>(Obj("InputManager"));
        Add<EventSystem>(Obj("EventSystem"));
        // This value must equal the name that Game is registered under.
        Add<Loading>(Obj("Loading"), "sceneName", "Game");
        var canvas = UI("Canvas", null);
        Label("Title", canvas.transform, 960, 700, "Loading...");
        Add<RotateImage>(Picture("Spinner", canvas.transform, 960, 400).gameObject);
    }

    static void Game()
    {
        Box("Floor", null, new Vector3(4, -0.5f, 4), new Vector3(40, 1, 40));
        var player = Box("Player", null, new Vector3(0, 1, 0), new Vector3(1, 2, 1), false, "Player");
        Add<NavMeshAgent>(player, "speed", 5f);
        Add<EventSystem>(Obj("EventSystem"));
        Add<MovePlayer>(player);
        // Kept so that Storage and Book can hand the same inventory to the player filler and to
        // the inventory panel.
        var playerInventory = Add<OldInventory>(player, "capacity", 9);
        Add<Wallet>(player, "money", 3);
        Add<FollowCamera>(MainCamera(new Vector3(0, 14, -12), new Vector3(45, 0, 0), 8).gameObject);
        var canvas = UI("Canvas", null).transform;
        Stove(canvas);
        Storage(canvas, playerInventory);
        Hud();
        Book(playerInventory);
    }

    /// <summary>A tappable station: a box, the point the player walks to, and a trigger zone in front.</summary>
    static GameObject Station(string name, Vector3 pos)
    {
        var station = Box(name, null, pos, new Vector3(2, 2, 2));
        // Made before the zone, so the target is child 0, which Stove and Storage read with
        // GetChild(0).
        Obj(name + "Target", station.transform, new Vector3(0, 0, -1.25f));
        // The zone is a trigger centred 1.1 units in front of the station, toward -z. It is 1.5
        // deep and 1 tall.
        Add<TriggerPlayer>(Box(name + "Zone", station.transform, new Vector3(0, 0, -1.1f), new Vector3(2, 1, 1.5f), true));
        return station;
    }

    /// <summary>The stove and the recipe panel that Panel_reference hands it.</summary>
    static void Stove(Transform canvas)
    {
        var stove = Station("Stove", new Vector3(8, 1, 8));
        Add<Launch_recipe_minigames>(stove, "targetPosition", stove.transform.GetChild(0));
        var panel = UI("RecipePanel", canvas, 960, 540, false);
        var text = Label("RecipeName", panel.transform, 960, 600);
        // Yes and No get no listeners here. Panel_reference receives them along with the hidden
        // panel and its text.
        var yes = Btn("Yes", panel.transform, 860, 450, null, "Yes");
        var no = Btn("No", panel.transform, 1060, 450, null, "No");
        Add<Panel_reference>(Obj("PanelReference"), "Panel", panel, "Text", text, "Button_yes", yes, "Button_no", no);
    }
}

public static partial class Scenes
{
    /// <summary>The fridge, the shop, the transfer menu they open, and the inventory fillers.</summary>
    static void Storage(Transform canvas, OldInventory playerInventory)
    {
        var menuObject = UI("TransferMenu", canvas, 960, 540, false);
        Add<GraphicRaycaster>(menuObject);
        var menu = Add<OldTransfertMenu>(menuObject);
        // Slot is a prefab with an image, an OldItemSlot and a Price text child; the menu receives
        // it as slotPrefab.
        var slot = Host.NewPrefab("Slot", true);
        Add<Image>(slot);
        Add<OldItemSlot>(slot);
        Add<Text>(Host.NewObject("Price", slot.transform, true));
        var stockGrid = Add<GridLayoutGroup>(UI("StockGrid", menuObject.transform, 600, 540));
        var playerGrid = Add<GridLayoutGroup>(UI("PlayerGrid", menuObject.transform, 1320, 540));
        Host.SetField(menu, "slotPrefab", slot);
        Host.SetField(menu, "stockGrid", stockGrid);
        Host.SetField(menu, "playerGrid", playerGrid);
        Host.SetField(menu, "topLeftBtn", Btn("UpLeft", menuObject.transform, 600, 800, menu.ScrollUpLeft, "^"));
        Host.SetField(menu, "botLeftBtn", Btn("DownLeft", menuObject.transform, 600, 280, menu.ScrollDownLeft, "v"));
        Host.SetField(menu, "topRightBtn", Btn("UpRight", menuObject.transform, 1320, 800, menu.ScrollUpRight, "^"));
        Host.SetField(menu, "botRightBtn", Btn("DownRight", menuObject.transform, 1320, 280, menu.ScrollDownRight, "v"));
        Host.SetField(menu, "moneyText", Label("Money", menuObject.transform, 960, 900));
        // Close needs no script, because its listener just hides the menu.
        Btn("Close", menuObject.transform, 960, 150, () => menuObject.SetActive(false), "Close");

        var fridge = Station("Fridge", new Vector3(-8, 1, 8));
        // Both stations share the one transfer menu. The fridge holds 6 and is cold and
        // restricted; the shop holds 9.
        Add<OldInventory>(fridge, "capacity", 6, "isCold", true, "isRestricted", true);
        Add<OldInventoryObject>(fridge, "targetPosition", fridge.transform.GetChild(0), "transfertMenu", menu);
        var shop = Station("Shop", new Vector3(-8, 1, -4));
        var shopInventory = Add<OldInventory>(shop, "capacity", 9, "isShop", true);
        Add<OldInventoryObject>(shop, "targetPosition", shop.transform.GetChild(0), "transfertMenu", menu);
        // Each filler gets a list holding one inventory: the shop's or the player's.
        Add<OldInventoryFiller>(Obj("ShopFiller"), "inventories", new List<OldInventory> { shopInventory });
        Add<OldInventoryFiller>(Obj("PlayerFiller"), "inventories", new List<OldInventory> { playerInventory });

        // Backpack uses the Inventory type, separate from the OldInventory objects, and has its
        // own filler.
        var backpack = Add<Inventory>(Obj("Backpack"), "size", 6);
        Add<InventoryFiller>(Obj("BackpackFiller"), "playerInventory", backpack);
    }
}
