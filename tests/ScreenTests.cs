/*
 * Checks the sound button's three levels, the moving of the six panels when the screen turns, the
 * box sounds, and the pulse that follows the clock after a solve.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
    [Fact]
    public void TheSoundButtonCyclesThroughTheThreeLevels() => Fresh.Run(SoundBody);

    static void SoundBody()
    {
        Launch();
        string[] clicks = Near(3);
        // The levels cycle 2, 0, 1, 2. Level 0 plays nothing, level 1 plays effects with music
        // off, and level 2 turns music back on.
        Assert.Equal("sound: imgSound0, music off", Program.Do("press ButtonSound").Line("sound:"));
        Assert.Equal("played: ", Click(clicks[0]).Line("played:"));
        Assert.Equal("sound: imgSound1, music off", Program.Do("press ButtonSound").Line("sound:"));
        Assert.Equal("played: sound_Move", Click(clicks[1]).Line("played:"));
        Assert.Equal("sound: imgSound2, music on", Program.Do("press ButtonSound").Line("sound:"));
        // This click solves the Near(3) board, so more sounds may follow the move sound.
        Assert.StartsWith("played: sound_Move", Click(clicks[2]).Line("played:"));
    }

    [Fact]
    public void TurningTheScreenMovesTheSixPanels() => Fresh.Run(TurnBody);

    static void TurnBody()
    {
        Launch();
        Assert.Equal("screen: landscape, panels in PanelHorizontal", Program.Do("turn").Line("screen:"));
        Assert.Equal(6, Scene.PanelHorizontal.transform.Cast<Transform>().Count());
        // After the turn to landscape, all six panels sit under PanelHorizontal and none remain
        // under PanelVertical.
        Assert.Empty(Scene.PanelVertical.transform.Cast<Transform>());
        Assert.Equal("screen: portrait, panels in PanelVertical", Program.Do("turn").Line("screen:"));
        Assert.Equal(6, Scene.PanelVertical.transform.Cast<Transform>().Count());
    }

    [Fact]
    public void TheBoxesSoundThePulseFollowsTheClockAndTheBlockerRuns() => Fresh.Run(BoxesBody);

    static void BoxesBody()
    {
        Launch();
        Assert.Equal("played: sound_Clock", Program.Do("press ButtonClock").Line("played:"));
        Assert.Equal("played: sound_Step", Program.Do("press ButtonStep").Line("played:"));
        Click(Near(1));
        Program.Do("wait 0.7");
        // After the solve, the alpha of the ranking text must equal the absolute sine of
        // Time.time, to three decimal places.
        Assert.Equal(Math.Abs(Math.Sin(Time.time)), Scene.RankinText.GetComponent<CanvasRenderer>().GetAlpha(), 3);
        Assert.NotNull(UnityEngine.EventSystems.EventSystem.current);
    }
}
