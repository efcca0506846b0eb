/*
 * Plays cooking mini-games through PlaySteps, which takes tuples of action type, ingredient text
 * and count. Each game is driven with drags, taps, rubs and timed frames. Tests check win, lose,
 * prompt and finish objects, counts of spawned pieces, and the hand-off to the next step's game
 * object about four seconds after a result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTests : World
{
    [Fact]
    public void CutTakesOneSlicePerVerticalSwipeOnTheGuideThenEnds()
    {
        PlaySteps((ActionType.Cut, "Carrots", 1), (ActionType.Drain, "Carrots_rondelles", 9));
        // A sideways drag and a short vertical one cut nothing. Only a 90-unit vertical swipe on
        // the guide takes a slice, so nine swipes give nine slices.
        Commands.Drag(Find("Dotted(Clone)"), 90, 0);
        Commands.Drag(Find("Dotted(Clone)"), 0, 10);
        Assert.Equal(0, Count("CarrotSlice"));
        for (int i = 0; i < 9; i++) Commands.Drag(Find("Dotted(Clone)"), 0, 90);
        Assert.Equal(9, Count("CarrotSlice"));
        Assert.True(Active("CutFinish"));
        // About four seconds after the finish, the Cut object closes and the next step, Drain,
        // opens.
        Host.RunSeconds(4.2f);
        Assert.False(Active("Cut"));
        Assert.True(Active("Drain"));
    }

    [Fact]
    public void PanAsksForTheFlipFromHalfTimeThenServingWins()
    {
        PlaySteps((ActionType.PanCook, "Carrots_rondelles", 9));
        Assert.Equal(9, Count("CarrotRondelle"));
        // By 3.1 seconds the flip prompt shows, and the burn gauge keeps growing on y while the
        // pan waits to be flipped.
        Host.RunSeconds(3.1f);
        Assert.True(Active("PanFlip"));
        var burn = Find("BurnGauge").transform.localScale.y;
        Host.RunSeconds(1);
        Assert.True(Find("BurnGauge").transform.localScale.y > burn);
        // The first tap flips the pan; 3.5 seconds later the serve prompt shows, and a second tap
        // wins and clears every rondelle.
        Commands.Tap(Find("Pan"));
        Host.RunSeconds(3.5f);
        Assert.True(Active("PanServe"));
        Commands.Tap(Find("Pan"));
        Host.RunFrames(1);
        Assert.True(Active("PanWin"));
        Assert.Equal(0, Count("CarrotRondelle"));
    }

    [Fact]
    public void PanLeftUnflippedBurnsAndTheManagerStillMovesOn()
    {
        PlaySteps((ActionType.PanCook, "steak", 1), (ActionType.MixHot, "Carrots_rondelles", 1));
        // With no flip, 7.2 seconds end in PanLose. PanC stays for four more seconds, and then the
        // manager moves to MixHot even after a loss.
        Host.RunSeconds(7.2f);
        Assert.True(Active("PanLose"));
        Assert.False(Active("PanFlip"));
        Assert.True(Active("PanC"));
        Host.RunSeconds(4);
        Assert.False(Active("PanC"));
        Assert.True(Active("MixHot"));
        Assert.False(Active("PanFlip"));
    }

    [Fact]
    public void MixHotWinsOnlyAfterEnoughStirringOnTheRingEachTime()
    {
        PlaySteps((ActionType.MixHot, "Carrots_rondelles", 9), (ActionType.MixHot, "Carrots_rondelles", 9));
        for (int round = 0; round < 2; round++)
        {
            // Two seconds of rubbing on the ring is not enough, but 2.2 more seconds wins and
            // hides the spoon; the loop shows that the second MixHot step needs the full stirring
            // again.
            Commands.Rub(Find("Ring"), 2);
            Assert.False(Active("MixHotWin"));
            Commands.Rub(Find("Ring"), 2.2f);
            Assert.True(Active("MixHotWin"));
            Assert.False(Active("Spoon"));
            Host.RunSeconds(4.2f);
        }
    }

    [Fact]
    public void MixHotLeftIdleBurns()
    {
        PlaySteps((ActionType.MixHot, "Carrots_rondelles", 1));
        // The idle burn threshold falls between 10 and 11.5 seconds.
        Host.RunSeconds(10);
        Assert.False(Active("MixHotLose"));
        Host.RunSeconds(1.5f);
        Assert.True(Active("MixHotLose"));
    }

    [Fact]
    public void DrainTipsThePotOneStepPerLongVerticalSwipeThenWinsEachTimeAndGameReturns()
    {
        PlaySteps((ActionType.Drain, "Carrots_rondelles", 9), (ActionType.Drain, "Carrots_rondelles", 9));
        var pot = Find("CookingPot").transform;
        // A sideways drag and a 100-unit downward drag leave the pot level. Only a 300-unit
        // downward swipe tips it, and taps in between do not.
        Commands.Drag(pot.gameObject, 300, 0);
        Commands.Drag(pot.gameObject, 0, -100);
        Host.RunSeconds(1);
        Assert.Equal(0, pot.rotation.y, 3);
        Commands.Drag(pot.gameObject, 0, -300);
        for (int i = 0; i < 4; i++) Commands.Tap(pot.gameObject);
        Host.RunSeconds(1.5f);
        Assert.True(pot.rotation.y > -0.2f);
        // Each round takes five long swipes: one plus these four in the first round, and five in
        // the second.
        for (int i = 0; i < 4; i++) { Commands.Drag(pot.gameObject, 0, -300); Host.RunSeconds(1); }
        Assert.True(pot.rotation.y <= -0.5f);
        Host.RunSeconds(0.2f);
        Assert.True(Active("DrainWin"));
        Host.RunSeconds(7.2f);
        Assert.False(Active("DrainWin"));
        for (int i = 0; i < 5; i++) { Commands.Drag(pot.gameObject, 0, -300); Host.RunSeconds(1); }
        Host.RunSeconds(0.2f);
        Assert.True(Active("DrainWin"));
        Host.RunSeconds(4);
        // After the last step the host goes back to the Game scene, and no exception is logged.
        Assert.Equal("Game", Host.ActiveSceneName);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }
}
