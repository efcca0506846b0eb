/*
 * Plays more mini-games through PlaySteps: cold mixing, grating, peeling, oven cooking, breaking
 * and separating eggs, filleting and cutting fruit. A comma-separated ingredient text plays
 * several pieces one after another inside one step. Each test drives the inputs with timed waits
 * and checks the win, lose and finish objects, the counts of pieces, and that the game object
 * closes after its last piece.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OtherMiniGameTests : World
{
    [Fact]
    public void MixColdWinsByStirringWithNoBurnGauge()
    {
        // Cold mixing shows no fire and no burn gauge and does not lose after 15 idle seconds, and
        // 4.2 seconds of rubbing on its ring wins.
        PlaySteps((ActionType.MixCold, "Carrots_rondelles", 3));
        Assert.False(Active("MixColdFire"));
        Assert.False(Active("MixCold/BurnGauge"));
        Host.RunSeconds(15);
        Assert.False(Active("MixColdLose"));
        Commands.Rub(Find("MixCold/Ring"), 4.2f);
        Assert.True(Active("MixColdWin"));
    }

    [Fact]
    public void RaspCarrotFollowsTheFingerAndWearsDownOnTheGraterEachCarrotInTurn()
    {
        PlaySteps((ActionType.Rasp, "Carrots,Carrots", 1));
        for (int carrotNumber = 0; carrotNumber < 2; carrotNumber++)
        {
            var carrot = Find("RaspCarrot(Clone)").transform;
            // After one second of rubbing, the carrot sits below the grater plus 1.3 on y, so it
            // wears down as it follows the finger.
            Commands.Rub(Find("Grater"), 1);
            float worn = carrot.position.y;
            Assert.True(worn < Find("Grater").transform.position.y + 1.3f);
            Assert.False(Active("RaspWin"));
            Commands.Rub(Find("Grater"), 2.6f);
            Assert.True(Active("RaspWin"));
            // A destroyed Unity object compares false, so this checks that the finished carrot was
            // destroyed.
            Assert.False(carrot.gameObject);
            Host.RunSeconds(4.2f);
        }
        Assert.False(Active("Rasp"));
    }

    [Fact]
    public void PeelTearsOneSkinAtATimeThenWinsThenPeelsTheNextOnion()
    {
        PlaySteps((ActionType.Peel, "Oignon,Oignon", 1));
        var onion = Find("PeelOnion(Clone)");
        // Each short rub tears off the outermost skin left, and rubbing Skin3 directly tears that
        // skin; only Skin1 and Skin2 then remain.
        Commands.Rub(onion, 0.25f);
        Host.RunSeconds(0.6f);
        Assert.Equal(3, onion.transform.childCount);
        Commands.Rub(Find("Skin3"), 0.25f);
        Host.RunSeconds(0.6f);
        Assert.Equal(new[] { "Skin1", "Skin2" }, Host.Children(onion).Select(c => c.gameObject.name));
        // A half-second rub strips the last two skins and wins.
        Commands.Rub(onion, 0.5f);
        Host.RunSeconds(0.6f);
        Assert.True(Active("PeelWin"));
        Host.RunSeconds(4.2f);
        // Peeling faster, the finger is still on Skin3 for the next peel after it flies off.
        Host.SetField(Find("Peel").GetComponent<PeelManager>(), "DelayBeetweenPeel", 0.02f);
        Commands.Rub(Find("Skin3"), 0.07f);
        // The next onion starts with four skins, and the brief rub over Skin3 leaves all of them
        // in place.
        Assert.Equal(4, Find("PeelOnion(Clone)").transform.childCount);
        Commands.Rub(Find("PeelOnion(Clone)"), 0.2f);
        Host.RunSeconds(0.6f);
        Assert.True(Active("PeelWin"));
        Host.RunSeconds(4.2f);
        Assert.False(Active("Peel"));
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void OvenCookPromptThenTapWinsWaitingBurnsAndUnknownIngredientCountsAsWin()
    {
        PlaySteps((ActionType.OvenCook, "Carrots", 1), (ActionType.OvenCook, "Onion", 1), (ActionType.OvenCook, "Fish", 1));
        // The cook prompt shows between 3.9 and 4.1 seconds, and a tap on the carrot wins.
        Host.RunSeconds(3.9f);
        Assert.False(Active("OvenCook"));
        Host.RunSeconds(0.2f);
        Assert.True(Active("OvenCook"));
        Commands.Tap(Find("OvenCarrot(Clone)"));
        Assert.True(Active("OvenWin"));
        Host.RunSeconds(4);
        Assert.True(Active("OvenOnion(Clone)"));
        // The onion is not tapped, so after its prompt window it loses and its prompt and object
        // are hidden.
        Host.RunSeconds(4 + 2.5f);
        Assert.True(Active("OvenLose"));
        Assert.False(Active("OvenCook"));
        Assert.False(Active("OvenOnion(Clone)"));
        Host.RunSeconds(2.5f);
        // Fish has no oven handling; the not-implemented message shows between 2.5 and 4.5 seconds
        // later, and the step is counted as a win.
        Assert.False(Logged("This ingredient is not implemented to OvenCooked"));
        Host.RunSeconds(2);
        Assert.True(Logged("This ingredient is not implemented to OvenCooked"));
        Assert.True(Active("OvenWin"));
    }

    [Fact]
    public void BreakEggCracksOneEggPerTapOnThePlate()
    {
        PlaySteps((ActionType.BreakEgg, "Egg", 3));
        // Each tap on the plate cracks one egg. The win shows at the third tap, and no whole egg
        // is left.
        Commands.Tap(Find("SimpleBEgg/Plate"));
        Commands.Tap(Find("SimpleBEgg/Plate"));
        Assert.Equal(2, Count("BrokenEgg"));
        Assert.False(Active("EggWin"));
        Commands.Tap(Find("SimpleBEgg/Plate"));
        Assert.Equal(3, Count("BrokenEgg"));
        Assert.True(Active("EggWin"));
        Assert.Equal(0, Count("Egg(Clone)"));
    }

    [Fact]
    public void FilletFishTakesFourHorizontalSwipesThenFinishesEachTime()
    {
        PlaySteps((ActionType.FilletFish, "Bass", 1), (ActionType.FilletFish, "Bass", 1));
        for (int round = 0; round < 2; round++)
        {
            var top = Find("Bass(Clone)");
            // A vertical drag does nothing. The first horizontal swipe turns the top fillet until
            // the magnitude of its rotation's y part is about 1, which is a half turn about y.
            Commands.Drag(Find("FishDotted(Clone)"), 0, 90);
            Host.RunSeconds(0.5f);
            Assert.Equal(0, top.transform.rotation.y, 3);
            Commands.Drag(Find("FishDotted(Clone)"), 90, 0);
            Host.RunSeconds(2);
            Assert.Equal(1, System.Math.Abs(top.transform.rotation.y), 2);
            // The second swipe hides the top fillet, and two more end the game, for four
            // horizontal swipes in all.
            Commands.Drag(Find("FishDotted(Clone)"), 90, 0);
            Host.RunSeconds(3.5f);
            Assert.False(top.activeSelf);
            Commands.Drag(Find("FishDotted(Clone)"), 90, 0);
            Host.RunSeconds(2);
            Commands.Drag(Find("FishDotted(Clone)"), 90, 0);
            Assert.True(Active("FishFinish"));
            Host.RunSeconds(4.2f);
        }
    }

    [Fact]
    public void SeparateEggSwapsTheHalvesFourTimesThenFinishesEachTime()
    {
        PlaySteps((ActionType.SeparateEgg, "Egg", 1), (ActionType.SeparateEgg, "Egg", 1));
        for (int round = 0; round < 2; round++)
        {
            // Each round starts with two halves, and four horizontal swipes with two-second waits
            // finish it and remove both halves.
            Assert.Equal(2, Count("EggHalf(Clone)"));
            for (int i = 0; i < 4; i++)
            {
                Assert.False(Active("EggFinish"));
                Commands.Drag(Find("EggDotted(Clone)"), 90, 0);
                Host.RunSeconds(2);
            }
            Assert.True(Active("EggFinish"));
            Assert.Equal(0, Count("EggHalf(Clone)"));
            Host.RunSeconds(4.2f);
        }
        Assert.False(Active("SeparateEgg"));
    }

    [Fact]
    public void CutTomatoThenOrangeEachLayFourQuartersThenTheGameEnds()
    {
        // For both fruits the quarter pieces are counted under the name OrangeQuarter. Four appear
        // after the tomato's vertical and horizontal cuts. For the orange, none appear after the
        // first diagonal and four after the third.
        PlaySteps((ActionType.Cut, "Tomato,Orange", 1));
        Commands.Drag(Find("Dotted(Clone)"), 0, 90);
        Commands.Drag(Find("Dotted(Clone)"), 90, 0);
        Assert.Equal(4, Count("OrangeQuarter"));
        Host.RunSeconds(4.2f);
        Assert.True(Active("Orange(Clone)"));
        Commands.Drag(Find("Dotted(Clone)"), 70, -70);
        Assert.Equal(0, Count("OrangeQuarter"));
        Commands.Drag(Find("Dotted(Clone)"), 70, 70);
        Commands.Drag(Find("Dotted(Clone)"), 70, -70);
        Assert.Equal(4, Count("OrangeQuarter"));
        Assert.True(Active("CutFinish"));
        Host.RunSeconds(4.2f);
        Assert.False(Active("Cut"));
    }
}
