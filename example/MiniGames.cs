/*
 * Builds the mini-games scene: a top-down camera, an event system, a table and a canvas, then one
 * inactive child per mini-game under a MiniGamesManager. Each child is stored in the manager field
 * its name comes from, and the per-game builders read it back and attach that game's manager
 * script. Guide makes the dotted swipe strips, Result makes the hidden canvas labels and Gauge
 * makes the burn and time bars. Every builder passes field names and values in pairs to Add, so
 * each name must match a field of the receiving script.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The MiniGames scene: a camera looking down on a table, MiniGamesManager and its eleven
/// mini-game objects, inactive as in the scene file, each with what its script's fields name.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The manager's fields are filled in the loop before any builder runs, because each builder
    /// reads its game object back from those fields.
    /// </summary>
    static void MiniGames()
    {
        // Fifty units up and turned 90 degrees about x, the camera looks straight down on the
        // table; 8 becomes its orthographic size.
        MainCamera(new Vector3(0, 50, 0), new Vector3(90, 0, 0), 8);
        Add<EventSystem>(Obj("EventSystem"));
        // The table is 1 unit thick and centred at y -0.5, so its top lies at y 0, where the
        // boards rest.
        Box("Table", null, new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40));
        var canvas = UI("Canvas", null).transform;
        var manager = Add<MiniGamesManager>(Obj("MiniGamesManager"));
        // Each string must match a MiniGamesManager field for the SetField and GetField calls
        // below to reach it.
        var games = new[] { "CutObj", "MixHotObj", "MixColdObj", "RaspObj", "PeelObj", "OvenCObj", "PanCObj", "DrainObj", "FilletFObj", "SimpleBEggObj", "SeparateEggObj" };
        foreach (var field in games)
        {
            // Replace drops every "Obj", so "OvenCObj" yields a child named "OvenC" and
            // "SimpleBEggObj" one named "SimpleBEgg".
            var game = Obj(field.Replace("Obj", ""), manager.transform);
            // Every game starts inactive, and Commands.Find skips inactive objects, so no game's
            // parts can be found by name until it is switched on.
            game.SetActive(false);
            Host.SetField(manager, field, game);
        }
        // Each builder receives the object just stored, cast back from its field, and hangs its
        // props and manager script under it.
        Cut((GameObject)Host.GetField(manager, "CutObj"), manager, canvas);
        Pan((GameObject)Host.GetField(manager, "PanCObj"), manager, canvas);
        Mix((GameObject)Host.GetField(manager, "MixHotObj"), manager, canvas, true);
        Mix((GameObject)Host.GetField(manager, "MixColdObj"), manager, canvas, false);
        Drain((GameObject)Host.GetField(manager, "DrainObj"), manager, canvas);
        Rasp((GameObject)Host.GetField(manager, "RaspObj"), manager, canvas);
        Peel((GameObject)Host.GetField(manager, "PeelObj"), manager, canvas);
        Oven((GameObject)Host.GetField(manager, "OvenCObj"), manager, canvas);
        BreakEggs((GameObject)Host.GetField(manager, "SimpleBEggObj"), manager, canvas);
        FilletFish((GameObject)Host.GetField(manager, "FilletFObj"), manager, canvas);
        SeparateEgg((GameObject)Host.GetField(manager, "SeparateEggObj"), manager, canvas);
    }

    /// <summary>
    /// A thin, tall strip tagged Dotted with a renderer. At y scale 40, the Cut rule of 0.8 asks
    /// for a swipe of at least 32 pixels.
    /// </summary>
    static GameObject Guide(string name)
    {
        var dotted = Prefab(name, new Vector3(0.3f, 40, 1), "Dotted");
        Add<MeshRenderer>(dotted);
        return dotted;
    }

    /// <summary>
    /// Every result label sits at (960, 900) on the shared canvas and starts hidden, so a game with
    /// several labels stacks them in one spot.
    /// </summary>
    static GameObject Result(Transform canvas, string name, string text)
    {
        return Label(name, canvas, 960, 900, text, false).gameObject;
    }

    /// <summary>A gauge bar lying on the table at its empty state (z -1.24, y scale 0.6).</summary>
    static GameObject Gauge(string name, Transform parent, float x)
    {
        // Only x varies: each game puts its burn gauge at x 4 and its time gauge at x 5, side by
        // side.
        var g = Obj(name, parent, new Vector3(x, 0.5f, -1.24f), new Vector3(0.3f, 0.6f, 0.3f));
        Add<MeshRenderer>(g);
        return g;
    }

    static void Cut(GameObject game, MiniGamesManager manager, Transform canvas)
    {
        // Boards are 0.2 thick and centred at y 0.1, so they rest on the table top at y 0.
        var board = Box("CuttingBoard", game.transform, new Vector3(0, 0.1f, 0), new Vector3(8, 0.2f, 5));
        // The guide is tagged Dotted; its y scale sets the shortest swipe that counts (0.8 of it, in pixels).
        var dotted = Guide("Dotted");
        var carrot = Prefab("Carrot", new Vector3(1, 1, 1));
        // Ten pieces, CarrotPiece0 to CarrotPiece9, are made children of the carrot prefab.
        for (int i = 0; i < 10; i++) Host.NewObject("CarrotPiece" + i, carrot.transform);
        var quarter = Prefab("OrangeQuarter", new Vector3(1, 1, 1));
        // The dotted panel is a hidden UI object at screen centre, and every text value is a
        // Result label.
        Add<CutManager>(game, "board", board, "TextFinish", Result(canvas, "CutFinish", "Well cut!"),
            "CutDottedPanel", UI("CutDottedPanel", canvas, 960, 540, false), "Script_MiniGames", manager,
            "prefab_dotted", dotted, "prefab_carrot", carrot, "prefab_tomato", Prefab("Tomato", Vector3.one),
            "prefab_orange", Prefab("Orange", new Vector3(2, 2, 2)), "prefab_onion", Prefab("Onion", Vector3.one),
            "prefab_slice_carrot", Prefab("CarrotSlice", new Vector3(0.5f, 0.1f, 0.5f)), "prefab_quarter_orange", quarter);
    }

    static void Pan(GameObject game, MiniGamesManager manager, Transform canvas)
    {
        var pan = Box("Pan", game.transform, new Vector3(0, 0.25f, 0), new Vector3(5, 0.5f, 5));
        GameObject Piece(string name)
        {
            // Pieces have no collider, so a tap on the pan reaches the pan.
            var p = Prefab(name, Vector3.one, null, false);
            Add<Rigidbody>(p);
            return p;
        }
        // Both times are passed as floats. Both gauges are children of the game at the shared
        // gauge positions, and all four pan labels share the result spot.
        Add<PanManager>(game, "pan", pan, "timeToValidate", 6f, "timeToBurn", 4f, "Steak_prefab", Piece("Steak"),
            "CarrotCut_prefab", Piece("CarrotRondelle"), "OnionCut_prefab", Piece("OnionPiece"),
            "capacityBurn", Gauge("BurnGauge", game.transform, 4), "capacityTime", Gauge("TimeGauge", game.transform, 5),
            "textLose", Result(canvas, "PanLose", "Burnt!"), "textWin", Result(canvas, "PanWin", "Well cooked!"),
            "textCook", Result(canvas, "PanServe", "Tap the pan to serve"), "textReturnMeat", Result(canvas, "PanFlip", "Tap the pan to flip"),
            "Script_MiniGames", manager);
    }

    static void Mix(GameObject game, MiniGamesManager manager, Transform canvas, bool hot)
    {
        var pot = Box("Pot", game.transform, new Vector3(0, 0.5f, 0), new Vector3(5, 1, 5));
        // The stirring ring over the pot, tagged Dotted: a finger moving on it stirs.
        Box("Ring", game.transform, new Vector3(0, 3, 0), new Vector3(6, 0.2f, 6), false, "Dotted");
        // The spoon is a bare object above the pot's edge. It has no collider, unlike the pot and
        // the ring.
        var spoon = Obj("Spoon", game.transform, new Vector3(2, 4, 0), new Vector3(0.3f, 3, 0.3f));
        // hot gives the canvas labels distinct names, since both Mix games put them on one canvas.
        // Their Pot, Ring and gauges keep the same names and are told apart by a path such as
        // MixHot/Pot.
        Add<MixManager>(game, "Script_MiniGames", manager, "Board", pot, "Spoon", spoon, "isHotMix", hot,
            "prefab_Dotted", Prefab("MixDotted", Vector3.one, "Dotted"), "prefab_Soup", Prefab("Soup", new Vector3(0.5f, 0.5f, 0.1f), null, false),
            "timeToValidate", 10f, "timeToBurn", 10f, "capacityBurn", Gauge("BurnGauge", game.transform, 4),
            "capacityTime", Gauge("TimeGauge", game.transform, 5), "Fire_Image", Picture(hot ? "MixHotFire" : "MixColdFire", game.transform, 960, 200, Blank("fire")).gameObject,
            "textLose", Result(canvas, hot ? "MixHotLose" : "MixColdLose", "Burnt!"), "textWin", Result(canvas, hot ? "MixHotWin" : "MixColdWin", "Well mixed!"));
    }

    static void Drain(GameObject game, MiniGamesManager manager, Transform canvas)
    {
        var pot = Box("CookingPot", game.transform, new Vector3(0, 1, 0), new Vector3(3, 3, 3));
        // The pivot sits at x -1.5, half of the pot's 3-unit width, on the pot's left side.
        var pivot = Obj("Pivot", game.transform, new Vector3(-1.5f, 1, 0));
        var soup = Obj("SoupSprite", game.transform, new Vector3(-2, 1, 0));
        Add<DrainManager>(game, "Cooking_Pot", pot, "Pivot", pivot.transform, "Sprite_Soupe", soup,
            "TextWin", Result(canvas, "DrainWin", "Well drained!"), "Script_MiniGames", manager,
            "speed", 40f, "minSizeSlide", 150f);
    }
}

public static partial class Scenes
{
    static void Rasp(GameObject game, MiniGamesManager manager, Transform canvas)
    {
        var board = Box("RaspBoard", game.transform, new Vector3(0, 0.1f, 0), new Vector3(8, 0.2f, 5));
        // The grater is the solid box tagged Dotted; the board under it is untagged.
        var grater = Box("Grater", game.transform, new Vector3(0, 0.5f, 0), new Vector3(2, 0.6f, 4), false, "Dotted");
        // The carrot has no collider, so the finger's ray reaches the grater under it.
        Add<RaspManager>(game, "Board", board, "rasp", grater, "prefab_Carrot", Prefab("RaspCarrot", new Vector3(1, 0.5f, 1), null, false),
            "textWin", Result(canvas, "RaspWin", "Well grated!"), "Script_MiniGames", manager);
    }

    static void Peel(GameObject game, MiniGamesManager manager, Transform canvas)
    {
        var board = Box("PeelBoard", game.transform, new Vector3(0, 0.1f, 0), new Vector3(8, 0.2f, 5));
        var onion = Prefab("PeelOnion", new Vector3(2, 2, 2));
        for (int i = 0; i < 4; i++)
        {
            var skin = Host.NewObject("Skin" + i, onion.transform, false, "Dotted");
            // i picks the quarter: even i goes to x -0.75 and odd i to 0.75, while the first two
            // go to z -0.4 and the last two to z 0.4. So i = 3 lands at (0.75, 0.3, 0.4).
            Host.SetLocalPose(skin, new Vector3(i % 2 == 0 ? -0.75f : 0.75f, 0.3f, i < 2 ? -0.4f : 0.4f), Vector3.zero, new Vector3(0.45f, 0.4f, 0.45f));
            // Each skin gets its own collider, renderer and rigidbody, on top of the Dotted tag,
            // so it can be hit apart from the onion.
            Add<Collider>(skin); Add<MeshRenderer>(skin); Add<Rigidbody>(skin);
        }
        Add<PeelManager>(game, "Board", board, "prefab", onion, "textWin", Result(canvas, "PeelWin", "Well peeled!"),
            "Script_MiniGames", manager, "DelayBeetweenPeel", 0.2f);
    }

    static void Oven(GameObject game, MiniGamesManager manager, Transform canvas)
    {
        var oven = Box("Oven", game.transform, new Vector3(0, 0.5f, 0), new Vector3(4, 1, 4));
        Add<OvenManager>(game, "Script_MiniGames", manager, "Oven", oven, "timeToValidate", 4f,
            "Carrot_prefab", Prefab("OvenCarrot", new Vector3(1, 0.5f, 1)), "Onion_prefab", Prefab("OvenOnion", Vector3.one),
            "capacityBurn", Gauge("BurnGauge", game.transform, 4), "capacityTime", Gauge("TimeGauge", game.transform, 5),
            "textLose", Result(canvas, "OvenLose", "Burnt!"), "textWin", Result(canvas, "OvenWin", "Well baked!"),
            "textCook", Result(canvas, "OvenCook", "Take it out!"), "speedToBurn", 3);
    }

    static void BreakEggs(GameObject game, MiniGamesManager manager, Transform canvas)
    {
        var plate = Box("Plate", game.transform, new Vector3(3, 0.1f, 0), new Vector3(3, 0.2f, 3));
        // The egg follows the finger one unit above what it touches, so it has no collider.
        Add<BreakEgg>(game, "plate", plate, "Script_MiniGames", manager, "prefab_Egg", Prefab("Egg", new Vector3(0.6f, 0.8f, 0.6f), null, false),
            "prefab_BreakEgg", Prefab("BrokenEgg", new Vector3(0.8f, 0.1f, 0.8f), null, false), "TextWin", Result(canvas, "EggWin", "Well broken!"));
    }

    static void FilletFish(GameObject game, MiniGamesManager manager, Transform canvas)
    {
        var board = Box("FishBoard", game.transform, new Vector3(0, 0.1f, 0), new Vector3(8, 0.2f, 5));
        // The fish guide is the same Dotted strip as Cut's. The arrow is a UI picture at (960,
        // 300) under the game, with a blank sprite.
        Add<FilletFishManager>(game, "Script_MiniGames", manager, "board", board, "TextFinish", Result(canvas, "FishFinish", "Well filleted!"),
            "prefab_dotted", Guide("FishDotted"), "prefab_bass", Prefab("Bass", new Vector3(4, 0.3f, 1.5f)),
            "arrow", Picture("FishArrow", game.transform, 960, 300, Blank("arrow")).gameObject);
    }

    static void SeparateEgg(GameObject game, MiniGamesManager manager, Transform canvas)
    {
        var board = Box("EggBoard", game.transform, new Vector3(0, 0.1f, 0), new Vector3(8, 0.2f, 5));
        // The egg half has no collider. The pivot sits one unit up and one unit toward +z from the
        // game's origin.
        Add<SeparatEggManager>(game, "board", board, "prefab_dotted", Guide("EggDotted"), "prefab_egg", Prefab("EggHalf", new Vector3(1, 1, 1), null, false),
            "PivotPoint", Obj("Pivot", game.transform, new Vector3(0, 1, 1)), "TextFinish", Result(canvas, "EggFinish", "Well separated!"),
            "Script_MiniGames", manager);
    }
}
