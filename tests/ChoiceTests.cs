/*
 * Checks that the size and layout buttons start new boards and that dark mode switches the tile
 * colours and survives a quit. Each body runs through Fresh.Run, so it starts from fresh static
 * state, and it calls Launch before sending any command. Near and Click put a board one move from
 * solved and then solve it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChoiceTests : GameTest
{
    [Fact]
    public void ASizeButtonStartsABoardOfThatSizeButNotDuringAReplay() => Fresh.Run(SizeBody);

    static void SizeBody()
    {
        Launch();
        string screen = Program.Do("press Size3");
        string[,] board = Program.Board();
        // The gap cell is null, so only the numbered tiles are parsed and sorted; a 3×3 board must
        // hold exactly 1 to 8.
        Assert.Equal(Enumerable.Range(1, 8), board.Cast<string>().Where(t => t != null).Select(int.Parse).OrderBy(i => i));
        // Length of a two-dimensional array counts every cell, including the gap, so 9 means 3×3.
        Assert.Equal(9, board.Length);
        Assert.Contains("lit: Size3 Layout0\n", screen);
        Assert.Contains("time 00:00  steps 0", screen);
        Assert.Contains("CompletePanel", Click(Near(1)).Shown());

        // A size press during a replay must leave both the board size (still 3) and the replay
        // status unchanged.
        Program.Do("press ButtonRePlay");
        Program.Do("press Size5");
        Assert.Equal(3, GameManager.panelSize);
        Assert.Equal(GameManager.GameStatus.RePlay, GameManager.gameStatus);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void ALayoutButtonStartsABoardSolvedOnlyInThatOrder(int layout) => Fresh.Run(LayoutBody, layout);

    static void LayoutBody(int layout)
    {
        Launch();
        Program.Do("press Size3");
        // The trailing newline ends the "lit:" line, so any extra lit name after the layout makes
        // the check fail.
        Assert.Contains("lit: Size3 Layout" + layout + "\n", Program.Do("press Layout" + layout));
        Assert.Contains("CompletePanel", Click(Near(1)).Shown());

        // The board built by CreatePanelInfoParallel(false) must count as solved only under layout
        // 0, so each other layout checks a different order.
        PanelLayout.CreatePanelInfoParallel(false);
        GameManager.CreatePanels(GameManager.arrPanelinfo);
        Assert.Equal(layout == 0, CompleteCheck.Complete());
    }

    [Fact]
    public void DarkModeTogglesTheTilesAndIsKeptAfterQuit()
    {
        // Both bodies share this test's working folder, so PlayerPrefs.json written by the first
        // is read by the second's launch.
        Fresh.Run(DarkBody);
        Fresh.Run(DarkAgainBody);
    }

    static void DarkBody()
    {
        string light = Launch().Line("dark:");
        string dark = Program.Do("press ButtonDark").Line("dark:");
        Assert.StartsWith("dark: on", dark);
        // Only the part of the line from "tiles" on is compared, so the tile colours must differ
        // between the two modes.
        Assert.NotEqual(light.Substring(light.IndexOf("tiles")), dark.Substring(dark.IndexOf("tiles")));
        Assert.Equal(light, Program.Do("press ButtonDark").Line("dark:"));
        // A third press leaves dark mode on just before the quit, which DarkAgainBody then expects
        // to find restored.
        Program.Do("press ButtonDark");
        Program.Do("quit");
    }

    static void DarkAgainBody() => Assert.StartsWith("dark: on", Launch().Line("dark:"));
}
