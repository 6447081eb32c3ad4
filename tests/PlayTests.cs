/*
 * Checks a game's play: the launch board, sliding tiles, solving, starting a new game and pausing.
 * Each body launches in a fresh load and a new working folder, so the first board has the default
 * size 4 and layout 0. Near sets a board a few moves from solved, and Click returns the screen
 * after the last click.
 */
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
        // Sixteen cells means a 4×4 board, the size used when nothing has been saved.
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
        // The clicked tile is two cells from the gap along its row and is chosen to stay on a
        // board of at least three columns: gap x 0 gives far 2 and between 1, and gap x 3 gives
        // far 1 and between 2.
        int far = gx < 2 ? gx + 2 : gx - 2, between = (far + gx) / 2;
        string screen = Program.Do("click " + board[far, gy]);
        string[,] moved = Program.Board();
        // Both tiles slide toward the gap by one cell, and the gap ends up where the clicked tile
        // was.
        Assert.Equal(board[far, gy], moved[between, gy]);
        Assert.Equal(board[between, gy], moved[gx, gy]);
        Assert.Null(moved[far, gy]);
        Assert.Contains("steps 1", screen);
        // The clock starts with the first move, so three seconds of waiting show 00:03.
        Assert.Contains("time 00:03", Program.Do("wait 3"));

        // A tile out of line with the gap stays.
        string diagonal = moved[far == 0 ? 1 : far - 1, gy == 0 ? 1 : gy - 1];
        // The gap is now at (far, gy), and the chosen cell differs from it in both x and y.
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
        // Solving stores a record in PlayerData carrying the board's size and layout.
        Assert.Contains("\"PanelSize\":4,\"PanelLayout\":0", PlayerPrefs.GetString("PlayerData"));
    }

    [Fact]
    public void ANewGameAfterSolvingGivesAFreshBoard() => Fresh.Run(NewGameBody);

    static void NewGameBody()
    {
        Launch();
        Click(Near(1));
        string screen = Program.Do("press ButtonComplete");
        Assert.DoesNotContain("CompletePanel", screen.Shown());
        Assert.Contains("time 00:00  steps 0", screen);
        // The played sounds for a new board include PanelMove.
        Assert.Contains("PanelMove", screen.Line("played:"));
        Assert.False(CompleteCheck.Complete());
    }

    /// <summary>
    /// Reads the pause button's current sprite name, which switches between PlayImage and
    /// PauseImage.
    /// </summary>
    static string PauseIcon() => Scene.Find("ButtonPause").GetComponent<UnityEngine.UI.Image>().sprite.name;

    [Fact]
    public void PauseStopsTheClockAndTheTilesOnlyDuringPlay() => Fresh.Run(PauseBody);

    static void PauseBody()
    {
        Launch();
        // Before the first move the game is not being played, so pause shows no panel.
        Assert.DoesNotContain("PausePanel", Program.Do("press ButtonPause").Shown());
        string[] clicks = Near(2);
        Click(clicks[0]);
        string screen = Program.Do("press ButtonPause");
        Assert.Contains("PausePanel", screen.Shown());
        Assert.Equal("PlayImage", PauseIcon());
        Assert.EndsWith("music off", screen.Line("sound:"));
        Assert.Equal("played: sound_Pause PauseAnimation", screen.Line("played:"));
        // While paused, the time line stays the same over five seconds of waiting.
        Assert.Equal(screen.Line("time"), Program.Do("wait 5").Line("time"));
        // A click while paused is ignored, so the step count stays 1.
        Assert.Contains("steps 1", Click(clicks[1]));

        screen = Program.Do("press ButtonPause");
        Assert.DoesNotContain("PausePanel", screen.Shown());
        Assert.Equal("PauseImage", PauseIcon());
        Assert.EndsWith("music on", screen.Line("sound:"));
        // After resuming, the same click counts as step 2 and solves the Near(2) board.
        Assert.Contains("steps 2", Click(clicks[1]));

        // Pressing pause on a solved game keeps the Complete status, and pressing it during a
        // replay keeps the RePlay status.
        Program.Do("press ButtonPause");
        Assert.Equal(GameManager.GameStatus.Complete, GameManager.gameStatus);
        Program.Do("press ButtonRePlay");
        Program.Do("press ButtonPause");
        Assert.Equal(GameManager.GameStatus.RePlay, GameManager.gameStatus);
    }
}
