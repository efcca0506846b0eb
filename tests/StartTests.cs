/*
 * Covers startup and the first world interaction. The splash leads to LoadingMenu, where the
 * spinner turns every frame, and stays there until the DataBank reports that both ingredients and
 * recipes have loaded; then the Game scene opens. The DataBank's lookups by name, including for
 * unknown names, are checked. A floor tap walks the player while the camera keeps its offset.
 */
using UnityEngine;
using Xunit;

public class StartTests : World
{
    [Fact]
    public void SplashLeadsThroughLoadingToGameOnlyOnceDataIsLoaded()
    {
        Host.LoadFirstScene(Scenes.First);
        Host.RunFrames(2);
        Assert.Equal("LoadingMenu", Host.ActiveSceneName);
        var spinner = Find("Spinner").transform;
        var turned = spinner.rotation.z;
        Assert.NotEqual(0, turned);
        Host.RunFrame();
        Assert.NotEqual(turned, spinner.rotation.z);
        // Every frame until both loading flags are set, the scene must still be LoadingMenu. A
        // frame count above 10 shows that loading spans many frames.
        while (!DataBank.Instance.isIngregientLoadingFinish || !DataBank.Instance.isRecipeLoadingFinish)
        {
            Assert.Equal("LoadingMenu", Host.ActiveSceneName);
            Host.RunFrame();
        }
        Assert.True(Host.FrameCount > 10);
        Host.RunFrames(2);
        Assert.Equal("Game", Host.ActiveSceneName);
        // The bank holds ten ingredients, each with a sprite, and one recipe sprite.
        Assert.Equal(10, DataBank.Instance.ingredientBank.Count);
        Assert.Equal(10, DataBank.Instance.ingredientSprites.Count);
        Assert.Single(DataBank.Instance.recipeSprites);
    }

    [Fact]
    public void DataBankAnswersByNameAndTheEmptyIngredientForAnUnknownOne()
    {
        StartGame();
        Assert.Equal("Courgette", DataBank.Instance.GetIngredient("zucchini").displayedNames[0]);
        Assert.Equal(ActionType.PanCook, DataBank.Instance.GetRecipe("Carottes_Vichy").steps[1].action);
        Assert.Equal("tomato", DataBank.Instance.GetIngredientSprite("tomato").name);
        // An unknown ingredient name returns the shared EmptyIngredient and logs the unknown name.
        Assert.Equal(DataBank.EmptyIngredient, DataBank.Instance.GetIngredient("PilouPilou"));
        Assert.True(Logged("Unknow name : PilouPilou"));
        // GetRecipe for Tartiflette gives the recipe named Empty.
        Assert.Equal("Empty", DataBank.Instance.GetRecipe("Tartiflette").name);
        Assert.Equal("spring", DataBank.Instance.GetSeasonSprite(Season.Spring).name);
    }

    [Fact]
    public void TappingTheFloorWalksThePlayerThereWithTheCameraKeepingItsOffset()
    {
        StartGame();
        var player = Find("Player").transform;
        var camera = Find("Main Camera").transform;
        var offset = camera.position - player.position;
        Commands.Tap(Find("Floor"));
        Host.RunSeconds(3);
        // After three seconds the player is near x 4 and z 3.5. The Vector3 == comparison is
        // Unity's approximate one, so the camera's offset matches to within float noise.
        Assert.Equal(4, player.position.x, 1);
        Assert.Equal(3.5f, player.position.z, 1);
        Assert.True(camera.position - player.position == offset);
    }
}
