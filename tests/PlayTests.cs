using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void LaunchGivesAShuffledBoardOfTheSavedSize() => Fresh.Run(LaunchBody);

    static void LaunchBody()
    {
        string screen = Launch();
        string[,] board = Program.Board();
        Assert.Equal(16, board.Length);
        Assert.Equal(Enumerable.Range(1, 15), board.Cast<string>().Where(t => t != null).Select(int.Parse).OrderBy(i => i));
        Assert.False(CompleteCheck.Complete());
        Assert.Contains("time 00:00  steps 0", screen);
        Assert.Contains("lit: Size4 Layout0", screen);
        Assert.Contains("music on", screen);
    }

    [Fact]
    public void ATileInLineSlidesWithThoseBetweenItAndTheGap() => Fresh.Run(SlideBody);

    static void SlideBody()
    {
        Launch();
        string[,] board = Program.Board();
        (int gx, int gy) = Screens.Gap(board);
        int far = gx < 2 ? gx + 2 : gx - 2, between = (far + gx) / 2;
        string screen = Program.Do("click " + board[far, gy]);
        string[,] moved = Program.Board();
        Assert.Equal(board[far, gy], moved[between, gy]);
        Assert.Equal(board[between, gy], moved[gx, gy]);
        Assert.Null(moved[far, gy]);
        Assert.Contains("steps 1", screen);
        Assert.Contains("time 00:03", Program.Do("wait 3"));

        // A tile out of line with the gap stays.
        string diagonal = moved[far == 0 ? 1 : far - 1, gy == 0 ? 1 : gy - 1];
        screen = Program.Do("click " + diagonal);
        Assert.Equal(moved, Program.Board());
        Assert.Contains("steps 1", screen);
    }

    [Fact]
    public void SolvingShowsTheCompletePanelAndStoresTheRecord() => Fresh.Run(SolveBody);

    static void SolveBody()
    {
        Launch();
        string screen = Click(Near(1));
        Assert.Contains("CompletePanel", screen.Shown());
        Assert.Contains("ButtonRePlay", screen.Shown());
        Assert.Contains("best: Best 1 !!", screen);
        Assert.Contains("\"PanelSize\":4,\"PanelLayout\":0", PlayerPrefs.GetString("PlayerData"));
    }
}
