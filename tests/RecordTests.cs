/*
 * Checks the records panel, which lists the five best times for the current size and layout, and
 * the delete action, which clears only that board's records. Seed writes PlayerData before Launch,
 * so the game loads those records when it starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RecordTests : GameTest
{
    /// <summary>
    /// Each record is written as one JSON line with step count 9 and the same date, so only size,
    /// layout and time tell the records apart.
    /// </summary>
    static void Seed(params (int size, int layout, string time)[] records) =>
        PlayerPrefs.SetString("PlayerData", string.Concat(records.Select(r => JsonUtility.ToJson(new CommonData.CompleteRecord
        {
            PanelSize = r.size, PanelLayout = r.layout, ElapsedTime = r.time, CompStep = 9, CompDate = "2026.12.01"
        }) + "\n")));

    [Fact]
    public void TheRecordsPanelListsTheFiveBestOfThisSizeAndLayout() => Fresh.Run(ListBody);

    static void ListBody()
    {
        // Six records are for size 3 and layout 0. The sorted list keeps 00:10 to 00:50 and drops
        // 01:00, and the size-4 and layout-1 records are left out.
        Seed((3, 0, "00:30"), (3, 0, "00:10"), (3, 0, "01:00"), (3, 0, "00:50"), (4, 0, "00:05"), (3, 1, "00:01"), (3, 0, "00:20"), (3, 0, "00:40"));
        Launch();
        Program.Do("press Size3");
        string expected = string.Concat(new[] { "00:10", "00:20", "00:30", "00:40", "00:50" }.Select((t, i) => (i + 1) + "  " + t + "     9  2026.12.01\n"));
        // "sound:" must follow the fifth row directly, so no sixth row is shown.
        Assert.Contains("records:\n" + expected + "sound:", Program.Do("press ButtonRankingOpen"));
        // A second press closes the panel, so its records section disappears.
        Assert.DoesNotContain("records:", Program.Do("press ButtonRankingOpen"));

        // Cancel on the refresh panel keeps them.
        Program.Do("press ButtonRefrashOpen");
        Assert.DoesNotContain("RefrashPanel", Program.Do("press ButtonRefrashCancel").Shown());
        Assert.Contains("records:\n" + expected, Program.Do("press ButtonRankingOpen"));
    }

    [Fact]
    public void DeleteClearsOnlyThisBoardsRecords() => Fresh.Run(DeleteBody);

    static void DeleteBody()
    {
        Seed((3, 0, "00:30"), (3, 0, "00:10"), (4, 0, "00:05"));
        Launch();
        // Opening and closing the panel once before the delete checks that the delete still works
        // after the panel has been shown.
        Program.Do("press ButtonRankingOpen");
        Program.Do("press ButtonRankingOpen");
        Program.Do("press Size3");
        Program.Do("press ButtonRefrashOpen");
        Assert.DoesNotContain("RefrashPanel", Program.Do("press ButtonRefrashDelete").Shown());
        // After the delete, IsDispUI must be cleared and no size-3 record may remain in storage.
        Assert.False(CommonData.IsDispUI);
        Assert.DoesNotContain("\"PanelSize\":3", PlayerPrefs.GetString("PlayerData"));
        Assert.Contains("records:\nsound:", Program.Do("press ButtonRankingOpen"));
        Program.Do("press ButtonRankingOpen");
        Program.Do("press Size4");
        // The size-4 record survives the delete of the size-3 records.
        Assert.Contains("records:\n1  00:05", Program.Do("press ButtonRankingOpen"));
    }
}
