/*
 * Checks the replay, which replays a solved game's moves from its shuffled start on a timer:
 * pausing halts it and stopping jumps to the solved board. The waits of 0.45 and 1 seconds are
 * long enough to see one replayed move, then the rest.
 */
using Xunit;

public class ReplayTests : GameTest
{
    [Fact]
    public void ReplayPlaysTheMovesFromTheShuffledStart() => Fresh.Run(ReplayBody);

    static void ReplayBody()
    {
        Launch();
        // Replay cannot start before a game has been solved.
        Assert.Contains("ButtonRePlay is not shown", Program.Do("press ButtonRePlay"));
        string[] clicks = Near(2);
        string[,] start = Program.Board();
        Click(clicks);
        // Replay puts the board back to the Near(2) start, with zero steps.
        Assert.Contains("steps 0", Program.Do("press ButtonRePlay"));
        Assert.Equal(start, Program.Board());
        Assert.Contains("steps 1", Program.Do("wait 0.45"));
        // After another second the second move has been replayed, which solves the board and shows
        // the complete panel.
        string screen = Program.Do("wait 1");
        Assert.True(CompleteCheck.Complete());
        Assert.Contains("CompletePanel", screen.Shown());
        Assert.Contains("steps 2", screen);
    }

    [Fact]
    public void ReplayPauseHaltsTheReplayUntilPressedAgain() => Fresh.Run(ReplayPauseBody);

    static void ReplayPauseBody()
    {
        Launch();
        Click(Near(2));
        Program.Do("press ButtonRePlay");
        Program.Do("wait 0.45");
        Program.Do("press ButtonRePlayPause");
        string[,] halted = Program.Board();
        // While the replay is paused, two seconds pass with no further move.
        Assert.Contains("steps 1", Program.Do("wait 2"));
        Assert.Equal(halted, Program.Board());
        Program.Do("press ButtonRePlayPause");
        Assert.Contains("steps 2", Program.Do("wait 1"));
        Assert.True(CompleteCheck.Complete());
    }

    [Fact]
    public void ReplayStopShowsTheSolvedBoardOfTheGamesLayout() => Fresh.Run(ReplayStopBody);

    static void ReplayStopBody()
    {
        Launch();
        Program.Do("press Size3");
        Program.Do("press Layout1");
        Click(Near(2));
        float elapsed = GameManager.elapsedTime;
        Program.Do("press ButtonRePlay");
        Program.Do("wait 0.45");
        Program.Do("press ButtonRePlayPause");
        string screen = Program.Do("press ButtonRePlayStop");
        // Program.Board is indexed [x, y], so layout 1 solved reads row by row as 1 2 3, then 6 5
        // 4, then 7 8 and the gap.
        Assert.Equal(new[,] { { "1", "6", "7" }, { "2", "5", "8" }, { "3", "4", null } }, Program.Board());
        Assert.Contains("CompletePanel", screen.Shown());
        Assert.Contains("steps 2", screen);
        // Stopping a replay leaves the solved game's elapsed time unchanged.
        Assert.Equal(elapsed, GameManager.elapsedTime);

        // A replay after the stop of a paused one starts unpaused, from the first move.
        Program.Do("press ButtonRePlay");
        Assert.Contains("steps 1", Program.Do("wait 0.45"));
        Program.Do("press ButtonRePlayStop");

        // No replay tick is left to act on the next board.
        Program.Do("press ButtonComplete");
        // After a new board, a second's wait shows no replayed step and the game is still waiting.
        Assert.Contains("steps 0", Program.Do("wait 1"));
        Assert.Equal(GameManager.GameStatus.Wait, GameManager.gameStatus);
    }
}
