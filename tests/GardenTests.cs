/*
 * Drives the garden scene through the game host: each test starts the game, enters the garden
 * through its button and acts on numbered plots, then checks each Plant's state string, its
 * ingredient name and the crop object spawned under the plot. Visit takes the player away from the
 * plots and back into one plot's zone, and PlantSeed builds on Visit, so both depend on the waits
 * inside Visit. The states seen run Default, Plant, Water, PickUp and back to Default, with days
 * advanced by the Space key or Stats.AddDay.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GardenTests : World
{
    void EnterGarden()
    {
        // Two frames give the scene switch time to finish; the assertion makes every later Find
        // search the garden scene rather than the restaurant.
        Host.Click(Find("GardenButton"));
        Host.RunFrames(2);
        Assert.Equal("Potager", Host.ActiveSceneName);
    }

    /// <summary>Walks away from the plots, then taps the plot and walks into its zone.</summary>
    static void Visit(int plot)
    {
        // The waits of two and three seconds give each walk time to end before the next tap, so
        // the zone is entered only after the player has left.
        Commands.Tap(Find("Ground"));
        Commands.Tap(Find("Ground"));
        Host.RunSeconds(2);
        Commands.Tap(Find("Plot" + plot));
        Host.RunSeconds(3);
    }

    /// <summary>
    /// Plot(3), for example, returns the Plant component on the object named Plot3.
    /// </summary>
    static Plant Plot(int plot) { return Get<Plant>("Plot" + plot); }

    static void PlantSeed(int plot, string seedButton)
    {
        Visit(plot);
        // The seed panel must already be open here, so a failed zone entry fails at this line
        // rather than at a later click.
        Assert.True(Active("SeedPanel"));
        Host.Click(Find(seedButton));
        Host.Click(Find("Validate"));
        Host.Click(Find("CloseSeeds"));
    }

    [Fact]
    public void PlotZoneOpensTheSeedPanelAndCloseClosesIt()
    {
        StartGame();
        EnterGarden();
        Commands.Tap(Find("Ground"));
        // The private onTouchEnd delegate is read by reflection and its subscribers are counted;
        // the count must be the same after a second of play, so no handler is added again each
        // frame.
        var touchEnd = typeof(InputManager).GetField("onTouchEnd", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        int Handlers() => ((System.Delegate)touchEnd.GetValue(InputManager.Instance)).GetInvocationList().Length;
        int handlers = Handlers();
        Host.RunSeconds(1);
        Assert.Equal(handlers, Handlers());
        Visit(1);
        Assert.True(Active("SeedPanel"));
        // Opening the panel on an empty plot moves it to Plant before any seed is chosen.
        Assert.Equal("Plant", Plot(1).GetCurrentState());
        Host.Click(Find("CloseSeeds"));
        Host.RunFrame();
        Assert.False(Active("SeedPanel"));
    }

    [Fact]
    public void ChosenSeedIsPlantedOnTheSelectedPlotAndNoSeedPlantsNothing()
    {
        StartGame();
        EnterGarden();
        Visit(3);
        // Validate with no seed chosen keeps the plot in Plant and adds no crop, so the plot still
        // has two children.
        Host.Click(Find("Validate"));
        Assert.Equal("Plant", Plot(3).GetCurrentState());
        Assert.Equal(2, Find("Plot3").transform.childCount);
        // The seed grid order fixes which button plants what: SeedButton(Clone)#2 is zucchini, #4
        // is onion, and SeedSlot0 is tomato.
        Assert.Equal(new[] { "tomato", "zucchini", "carrot", "onion" }, Host.Children(Find("GridSeed")).Select(t => t.gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name));
        Host.Click(Find("SeedButton(Clone)#2"));
        Host.Click(Find("Validate"));
        Host.Click(Find("CloseSeeds"));
        Assert.Equal("Water", Plot(3).GetCurrentState());
        Assert.Equal("zucchini", Plot(3).GetIngredientName());
        Assert.True(Active("Plot3/zucchini(Clone)"));
        PlantSeed(4, "SeedSlot0");
        Assert.Equal("tomato", Plot(4).GetIngredientName());
        Assert.True(Active("Plot4/tomato(Clone)"));
    }

    [Fact]
    public void VisitsWaterThenAfterThreeDaysHarvestIntoTheInventory()
    {
        StartGame();
        EnterGarden();
        // Three days pass before the seed goes in, so days that elapse before planting are shown
        // not to count toward growth.
        for (int i = 0; i < 3; i++) { Host.Key(KeyCode.Space); Host.RunFrame(); }
        PlantSeed(1, "SeedSlot0");
        Assert.Equal("Water", Plot(1).GetCurrentState());
        Visit(1);
        // Revisiting a plot in Water logs its state after the watering, and that state is still
        // Water.
        Assert.True(Logged("After Water :Water"));
        Host.Click(Find("CloseSeeds"));
        // The date starts at 01/15 and is 04/15 after the first three days, so three more days
        // give 07/15 and ripen the plot into PickUp.
        for (int i = 0; i < 3; i++) { Host.Key(KeyCode.Space); Host.RunFrame(); }
        Assert.Equal("07/15", Get<UnityEngine.UI.Text>("GardenCanvas/Date").text);
        Assert.Equal("PickUp", Plot(1).GetCurrentState());
        Visit(1);
        // Visiting a PickUp plot puts the crop in slot 0 of the player's OldInventory, resets the
        // plot to Default with the name empty, and removes the crop object.
        Assert.Equal("tomato", Get<OldInventory>("Player")[0].name);
        Assert.Equal("Default", Plot(1).GetCurrentState());
        Assert.Equal("empty", Plot(1).GetIngredientName());
        Assert.False(Active("Plot1/tomato(Clone)"));
    }

    [Fact]
    public void GardenIsKeptAcrossVisitsAndRestartsAndKeysDeleteAndReload()
    {
        StartGame();
        EnterGarden();
        PlantSeed(2, "SeedButton(Clone)#4");
        Host.Click(Find("LoadRestaurant"));
        Host.RunFrames(2);
        EnterGarden();
        Assert.Equal("onion", Plot(2).GetIngredientName());
        Assert.True(Active("Plot2/onion(Clone)"));

        // The host is reset but keeps the same prefs folder, which plays a restart that still
        // reads the saved PlayerPrefs.
        Host.Reset();
        Host.Echo = false;
        Host.PrefsFolder = prefs;
        Scenes.Register();
        StartGame();
        EnterGarden();
        Assert.Equal("Water", Plot(2).GetCurrentState());
        Assert.True(Active("Plot2/onion(Clone)"));
        // After the restart, the only distinct error is the unknown-name lookup for PilouPilou;
        // StorageTests sees the same log line after StartGame.
        Assert.Equal(new[] { "ERROR: Unknow name : PilouPilou, return default empty ingredient" }, Host.Log.Where(l => l.StartsWith("ERROR")).Distinct());

        // D deletes the saved key for plot 2. After a PickUp value is written by hand, L reloads
        // it, and the test expects an empty-string ingredient name, not the word empty that a
        // harvested plot shows.
        Host.Key(KeyCode.D);
        Host.RunFrame();
        Assert.False(PlayerPrefs.HasKey("currentState2"));
        Plot(2).SetCurrentState("Default");
        PlayerPrefs.SetString("currentState2", "PickUp");
        Host.Key(KeyCode.L);
        Host.RunFrame();
        Assert.Equal("PickUp", Plot(2).GetCurrentState());
        Assert.Equal("", Plot(2).GetIngredientName());
    }

    [Fact]
    public void GardenStillWorksAfterGoingBackToTheRestaurant()
    {
        StartGame();
        EnterGarden();
        Host.Click(Find("LoadRestaurant"));
        Host.RunFrames(2);
        Assert.Equal("Game", Host.ActiveSceneName);
        EnterGarden();
        PlantSeed(1, "SeedSlot0");
        Assert.Equal("Water", Plot(1).GetCurrentState());
        Visit(1);
        Assert.True(Active("SeedPanel"));
        Assert.True(Logged("After Water :Water"));
        Host.Click(Find("CloseSeeds"));
        // Here the days are added through Stats directly after a round trip to the restaurant. The
        // extra frame lets the plot react before it is visited.
        for (int i = 0; i < 3; i++) Stats.AddDay();
        Host.RunFrame();
        Visit(1);
        Assert.Equal("tomato", Get<OldInventory>("Player")[0].name);
    }
}
