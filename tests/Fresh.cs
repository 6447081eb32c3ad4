// Each test launches the game in a fresh load of its assemblies, so that it starts with fresh
// static state as each run of the player does, in a new empty working folder for PlayerPrefs.json.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Fresh : AssemblyLoadContext
{
    static string[] reloaded = { "UnityEngine", "Game", "Example", "Tests" };

    Fresh() : base(isCollectible: true) { }

    protected override Assembly Load(AssemblyName name) =>
        reloaded.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;

    /// <summary>Runs body, a static method of the tests, in a fresh load of the game.</summary>
    public static void Run(Delegate body, params object[] arguments)
    {
        Type type = new Fresh().LoadFromAssemblyName(body.Method.DeclaringType.Assembly.GetName()).GetType(body.Method.DeclaringType.FullName);
        try
        {
            type.GetMethod(body.Method.Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, arguments);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }
}

public abstract class GameTest
{
    protected GameTest() => Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);

    /// <summary>Launches the game from the example's scene, as the start does.</summary>
    protected static string Launch()
    {
        Scene.Load();
        Program.Settle();
        return Program.Show();
    }

    /// <summary>
    /// Puts the board the given number of single moves from solved in the current layout, through
    /// GameManager.arrPanelinfo and CreatePanels as InitGame does, and returns the tiles to click,
    /// in order, to solve it.
    /// </summary>
    protected static string[] Near(int moves)
    {
        int n = GameManager.panelSize;
        PanelLayout.CreatePanelInfo();
        System.Drawing.Point gap = GameManager.GetPanelinfoPos(n * n);
        int x = gap.X, d = gap.X + moves < n ? 1 : -1;
        for (int i = 0; i < moves; i++)
        {
            GameManager.arrPanelinfo[x, gap.Y] = GameManager.arrPanelinfo[x + d, gap.Y];
            x += d;
            GameManager.arrPanelinfo[x, gap.Y] = n * n;
        }
        GameManager.CreatePanels(GameManager.arrPanelinfo);
        Program.Settle();
        return Enumerable.Range(1, moves).Select(i => GameManager.arrPanelinfo[x - d * i, gap.Y].ToString()).ToArray();
    }

    /// <summary>Clicks each tile in turn and returns the last screen.</summary>
    protected static string Click(params string[] tiles)
    {
        string screen = null;
        foreach (string tile in tiles) screen = Program.Do("click " + tile);
        return screen;
    }
}

public static class Screens
{
    public static string Line(this string screen, string head) => screen.Split('\n').First(l => l.StartsWith(head));

    /// <summary>The names shown on the screen's "shown:" line.</summary>
    public static string[] Shown(this string screen) => screen.Line("shown:").Split(' ');

    public static (int x, int y) Gap(string[,] board)
    {
        for (int y = 0; y < board.GetLength(1); y++)
            for (int x = 0; x < board.GetLength(0); x++)
                if (board[x, y] == null) return (x, y);
        throw new InvalidOperationException("no gap");
    }
}
