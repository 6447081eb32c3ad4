/*
 * Checks the log-out panel: cancel resumes play, quit saves the settings and records that the next
 * launch restores, and out-of-range saved settings are replaced by defaults. The quit test runs
 * two Fresh bodies in one working folder, so the second launch reads what the first saved.
 */
using UnityEngine;
using Xunit;

public class LogOutTests : GameTest
{
    [Fact]
    public void CancelClosesTheLogOutPanelAndPlayGoesOn() => Fresh.Run(CancelBody);

    static void CancelBody()
    {
        Launch();
        Program.Do("press ButtonLogOut");
        Assert.DoesNotContain("LogOutPanel", Program.Do("press ButtonLogOutCancel").Shown());
        // No tile has been moved yet, so cancelling leaves the game waiting rather than playing.
        Assert.Equal(GameManager.GameStatus.Wait, GameManager.gameStatus);

        string[] clicks = Near(3);
        Click(clicks[0], clicks[1]);
        string time = Program.Do("press ButtonLogOut").Line("time");
        // While the log-out panel is open, the clock must not advance over a two-second wait.
        Assert.Equal(time, Program.Do("wait 2").Line("time"));
        string screen = Program.Do("press ButtonLogOutCancel");
        Assert.DoesNotContain("LogOutPanel", screen.Shown());
        Assert.DoesNotContain("PausePanel", screen.Shown());
        Assert.NotEqual(time, Program.Do("wait 2").Line("time"));
        // The two earlier clicks plus this one give three steps, which also solves the Near(3)
        // board.
        Assert.Contains("steps 3", Click(clicks[2]));
    }

    [Fact]
    public void QuitSavesWhatTheNextLaunchRestores()
    {
        Fresh.Run(QuitBody);
        Fresh.Run(RelaunchBody);
    }

    static void QuitBody()
    {
        Launch();
        Program.Do("press Size3");
        Program.Do("press Layout2");
        Program.Do("press ButtonDark");
        // Sound cycles 2, 0, 1 from the default, so two presses leave level 1 with music off, as
        // RelaunchBody expects.
        Program.Do("press ButtonSound");
        Program.Do("press ButtonSound");
        Click(Near(1));
        Program.Do("press ButtonLogOut");
        Assert.Contains("the game has quit", Program.Do("press ButtonLogOutQuit"));
        // StandIn.Played must include the quit sound.
        Assert.Contains("sound_EndApp", StandIn.Played);
    }

    static void RelaunchBody()
    {
        string screen = Launch();
        Assert.Equal(9, Program.Board().Length);
        Assert.Contains("lit: Size3 Layout2\n", screen);
        Assert.StartsWith("dark: on", screen.Line("dark:"));
        Assert.Equal("sound: imgSound1, music off", screen.Line("sound:"));
        // The one-move solve is stored as rank 1, time 00:00 and one step.
        Assert.Contains("records:\n1  00:00     1  ", Program.Do("press ButtonRankingOpen"));
    }

    [Fact]
    public void OutOfRangeSavedSettingsComeBackAsDefaults() => Fresh.Run(RepairBody);

    static void RepairBody()
    {
        // Size 9, layout 6 and colour 6 are written before Launch, so the launch has to load these
        // out-of-range values.
        PlayerPrefs.SetString("UserEnvData", "{\"PanelSize\":9,\"PanelLayout\":6,\"PanelColor\":6,\"IsDarkMode\":false,\"SoundLevel\":3}");
        string screen = Launch();
        Assert.Contains("lit: Size4 Layout0\n", screen);
        // This tile colour, together with size 4, layout 0 and sound level 2 with music, is what
        // the out-of-range values must become.
        Assert.Contains("tiles #D99F6E", screen);
        Assert.Equal("sound: imgSound2, music on", screen.Line("sound:"));
    }
}
