using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;

/// <summary>
/// The game's scenes, built as their scene files would be, and registered with the engine by name.
/// Engine scene files are not part of this project, so each scene is written here in code.
/// </summary>
public static partial class Scenes
{
    public const string First = "Splash";

    public static void Register()
    {
        Host.RegisterScene("Splash", Splash);
        Host.RegisterScene("LoadingMenu", LoadingMenu);
        Host.RegisterScene("Game", Game);
        Host.RegisterScene("MiniGames", MiniGames);
    }

    static void Splash()
    {
        MainCamera(new Vector3(0, 0, -10), Vector3.zero, 5);
        Add<SplashScreen>(Obj("SplashScreen"));
    }

    static void LoadingMenu()
    {
        MainCamera(new Vector3(0, 0, -10), Vector3.zero, 5);
        var seasons = new[] { Blank("always"), Blank("spring"), Blank("summer"), Blank("fall"), Blank("winter") };
        Add<DataBank>(Obj("DataBank"), "emptyIcon", Blank("emptyIcon"), "emptyFridgeIcon", Blank("emptyFridgeIcon"),
            "emptyGardenIcon", Blank("emptyGardenIcon"), "seasonIcons", seasons);
        Add<GameManager>(Obj("GameManager"));
        Add<InputManager>(Obj("InputManager"));
        Add<EventSystem>(Obj("EventSystem"));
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
        Add<FollowCamera>(MainCamera(new Vector3(0, 14, -12), new Vector3(45, 0, 0), 8).gameObject);
        var canvas = UI("Canvas", null).transform;
        Stove(canvas);
    }

    /// <summary>The stove, its zone, and the recipe panel that Panel_reference hands it.</summary>
    static void Stove(Transform canvas)
    {
        var stove = Box("Stove", null, new Vector3(8, 1, 8), new Vector3(2, 2, 2));
        var target = Obj("StoveTarget", stove.transform, new Vector3(0, 0, -1.25f));
        Add<Launch_recipe_minigames>(stove, "targetPosition", target.transform);
        var zone = Box("StoveZone", stove.transform, new Vector3(0, 0, -1.1f), new Vector3(2, 1, 1.5f), true);
        Add<TriggerPlayer>(zone);
        var panel = UI("RecipePanel", canvas, 960, 540, false);
        var text = Label("RecipeName", panel.transform, 960, 600);
        var yes = Btn("Yes", panel.transform, 860, 450, null, "Yes");
        var no = Btn("No", panel.transform, 1060, 450, null, "No");
        Add<Panel_reference>(Obj("PanelReference"), "Panel", panel, "Text", text, "Button_yes", yes, "Button_no", no);
    }
}
