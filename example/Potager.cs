/*
 * Builds the garden scene: the ground, a player that walks by NavMeshAgent and has a nine-slot
 * OldInventory, a fixed camera, and a GardenCanvas whose seed panel starts hidden. Five plots each
 * carry a Plant, an OvenGarden bound to the GardenManager, a walk-to target and a trigger zone.
 * The Plant array is filled first and then handed to the seed grid, the canvas and the save
 * object.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>The Potager scene: the vegetable garden with its five plots and the seed panel.</summary>
public static partial class Scenes
{
    /// <summary>Resources prefabs named after each crop ingredient, blank placeholders.</summary>
    static void CropPrefabs()
    {
        // Called from Register rather than from Potager, so the four crop prefabs exist before the
        // first scene loads; none of them has a collider.
        foreach (var crop in new[] { "tomato", "zucchini", "carrot", "onion" })
            Host.RegisterResource(crop, Prefab(crop, new Vector3(0.5f, 0.5f, 0.5f), null, false));
    }

    static void Potager()
    {
        Box("Ground", null, new Vector3(0, -0.5f, -2), new Vector3(30, 1, 30));
        var player = Box("Player", null, new Vector3(0, 1, -2), new Vector3(1, 2, 1), false, "Player");
        Add<NavMeshAgent>(player, "speed", 5f);
        Add<MovePlayer>(player);
        Add<OldInventory>(player, "capacity", 9);
        Add<FixedCamera>(MainCamera(new Vector3(0, 16, -14), new Vector3(45, 0, 0), 9).gameObject);
        Add<EventSystem>(Obj("EventSystem"));

        var manager = Add<GardenManager>(Obj("GardenManager"));
        var root = UI("GardenCanvas", null);
        var garden = Add<GardenCanvas>(root);
        Host.SetField(manager, "canvas", garden);
        var seeds = UI("SeedPanel", root.transform, 960, 540, false);
        // Six seed slots run left to right at x 400, 550 and on to 1150, all at y 300.
        var slots = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            slots[i] = UI("SeedSlot" + i, seeds.transform, 400 + 150 * i, 300);
            Add<Image>(slots[i]);
        }
        var seedButton = Host.NewPrefab("SeedButton", true);
        Add<Image>(seedButton);
        Btn("Validate", seeds.transform, 860, 150, garden.ValidatePlantation, "Plant");
        Btn("CloseSeeds", seeds.transform, 1060, 150, garden.DesactiveTrigger, "Close");
        Btn("DaysPlusPlus", root.transform, 1800, 200, garden.DaysPlusPlus, "+1");
        Btn("LoadRestaurant", root.transform, 1800, 100, garden.LoadRestaurant, "Restaurant");

        var plants = new Plant[5];
        for (int i = 0; i < 5; i++)
        {
            // A flat bed, low enough that the player standing in front does not hide it from the camera.
            var plot = Box("Plot" + i, null, new Vector3(-8 + 4 * i, 0.2f, 6), new Vector3(2, 0.4f, 2));
            // The target must stay the plot's first child, because OvenGarden below takes it by
            // GetChild(0).
            Obj("Plot" + i + "Target", plot.transform, new Vector3(0, 0, -1.5f));
            Add<TriggerPlayer>(Box("Plot" + i + "Zone", plot.transform, new Vector3(0, 0, -1.1f), new Vector3(2, 5, 1.5f), true));
            plants[i] = Add<Plant>(plot, "prefabPos", plot.transform, "gardenCanvas", garden);
            Add<OvenGarden>(plot, "targetPosition", plot.transform.GetChild(0), "plant", plants[i], "gm", manager);
        }
        Add<GridSeed>(UI("GridSeed", seeds.transform, 960, 500), "plant", plants, "prefab", seedButton);
        // These fields are set after the loop, so the canvas receives all five filled plant
        // entries.
        Host.SetField(garden, "grainesPanel", seeds);
        Host.SetField(garden, "ingredientsSprite", slots);
        Host.SetField(garden, "plantation", plants);
        Add<SavePotager>(Obj("SavePotager"), "plant", plants);
        Add<DisplayDate>(root, "dateText", Label("Date", root.transform, 1700, 1040), "seasonImage", Picture("Season", root.transform, 1600, 1040));
    }
}
