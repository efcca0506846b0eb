/*
 * Plays from the splash scene into the Game scene, then taps the stove three times to check that
 * the recipe panel closes on No or a floor tap and that Yes opens MiniGames.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StoveTests : World
{
    [Fact]
    public void StoveZoneShowsTheRecipePanelAndYesCarriesTheRecipeStepsToMiniGames()
    {
        StartGame();
        Commands.Tap(Find("Stove"));
        Host.RunSeconds(3);
        Assert.Equal("Vichy carrots", Get<UnityEngine.UI.Text>("RecipeName").text);
        Host.Click(Find("No"));
        Assert.False(Active("RecipePanel"));

        Commands.Tap(Find("Stove"));
        Host.RunFrames(2);
        Assert.True(Active("RecipePanel"));
        Commands.Tap(Find("Floor"));
        Host.RunSeconds(2);
        Assert.False(Active("RecipePanel"));

        Commands.Tap(Find("Stove"));
        Host.RunSeconds(3);
        Host.Click(Find("Yes"));
        Host.RunFrames(2);
        Assert.Equal("MiniGames", Host.ActiveSceneName);
        // The manager keeps its steps in a field named ingredients that the test reads through the
        // host by name.
        var steps = (List<CookingStep>)Host.GetField(Get<MiniGamesManager>("MiniGamesManager"), "ingredients");
        // The four actions are compared in order.
        Assert.Equal(new[] { ActionType.Cut, ActionType.PanCook, ActionType.MixHot, ActionType.Drain }, steps.ConvertAll(s => s.action));
        Assert.True(Active("Cut"));
    }
}
