// The start: loads the scene, then reads typed commands and prints the screen after each one.
//   click N     clicks tile N
//   press NAME  presses the button of that name, if it is shown
//   wait S      lets S seconds pass
//   turn        swaps the screen's width and height
//   quit        quits (so does the end of input)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Settle runs frames before the first screen is printed, and Start methods only run inside
    /// frames, so whatever they set up is already in place when Show reads it.
    /// </summary>
    public static void Main()
    {
        Scene.Load();
        Settle();
        Console.Write(Show());
        string line;
        // HasQuit is tested before each read, so once a pressed button has quit the application no
        // further line is read; end of input, where ReadLine gives null, also ends the loop.
        while (!StandIn.HasQuit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Do(line));
        }
        // This also runs after a quit, and then it does nothing more, because OnApplicationQuit is
        // sent only once.
        Application.Quit();
    }

    /// <summary>Carries out one command, then runs frames until no tile moves and returns the screen.</summary>
    public static string Do(string command)
    {
        // Runs of spaces give no empty words, and a blank line gives no words at all, so
        // FirstOrDefault is null and the default case prints the command list.
        string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string said = "";
        string argument = words.Length > 1 ? words[1] : "";
        switch (words.FirstOrDefault())
        {
            case "click":
                GameObject tile = Tiles().FirstOrDefault(t => t.name == argument);
                // A matching tile gets OnMouseDown, as a mouse click would send it; the name to
                // give is the tile object's own name, as Board prints it.
                if (tile == null) said = "no tile " + argument + "\n";
                else tile.SendMessage("OnMouseDown");
                break;
            case "press":
                // Only objects with a Button component match, so a panel with the same name is
                // never pressed.
                GameObject obj = Scene.Named.FirstOrDefault(o => o.name == argument && o.GetComponent<UnityEngine.UI.Button>() != null);
                // A button that exists but fails Shown is reported and not invoked.
                if (obj == null) said = "no button " + argument + "\n";
                else if (!Shown(obj)) said = argument + " is not shown\n";
                else obj.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                break;
            case "wait":
                double seconds = double.Parse(argument, CultureInfo.InvariantCulture);
                // Frames are seconds times FrameRate, rounded: at 60 frames a second, wait 1.5
                // runs 90 frames, and wait 0.005 rounds 0.3 down to no frames.
                for (int i = 0; i < Math.Round(seconds * StandIn.FrameRate); i++) StandIn.Frame();
                break;
            case "turn":
                // Width and height trade places: the starting 720 by 1612 becomes 1612 by 720,
                // which Show reports as landscape.
                UnityEngine.Screen.SetResolution(UnityEngine.Screen.height, UnityEngine.Screen.width, true);
                break;
            case "quit":
                Application.Quit();
                // The quit command prints nothing further.
                return "";
            default:
                return "commands: click N, press NAME, wait S, turn, quit\n";
        }
        // After a quit, the frames and the screen are skipped and only the message is returned.
        if (StandIn.HasQuit) return said + "the game has quit\n";
        Settle();
        return "> " + command.Trim() + "\n" + said + Show();
    }

    /// <summary>A tenth of a second of frames, then more while a tile moves.</summary>
    public static void Settle()
    {
        // At 60 frames a second this first runs 6 frames. It then keeps running frames while
        // CommonData.IsMoveLock is set or any tile's position is 1e-5 or more from its Panel's
        // targetPosition, the tolerance of Vector3 !=.
        for (int i = 0; i < StandIn.FrameRate / 10; i++) StandIn.Frame();
        while (CommonData.IsMoveLock || Tiles().Any(t => t.transform.position != t.GetComponent<Panel>().targetPosition)) StandIn.Frame();
    }

    /// <summary>
    /// Only direct children of BasePanel count, and the list is taken fresh on each call, so tiles
    /// made or removed since the last call are seen.
    /// </summary>
    public static List<GameObject> Tiles() => Scene.BasePanel.transform.Cast<Transform>().Select(t => t.gameObject).ToList();

    /// <summary>Active, and neither it nor a parent folded to under half its height.</summary>
    public static bool Shown(GameObject obj)
    {
        // Walks from the object up to the root: a localScale.y of 0.4 anywhere on the way hides
        // it, while 0.5 still counts as shown.
        for (Transform t = obj.transform; t != null; t = t.parent)
        {
            if (t.localScale.y < 0.5f) return false;
        }
        return obj.activeInHierarchy;
    }

    /// <summary>The board as the tiles stand, a dot for the gap.</summary>
    public static string[,] Board()
    {
        int size = GameManager.panelSize;
        List<GameObject> tiles = Tiles();
        // Every row and column keeps at least size - 1 tiles, which is two or more from size 3, so
        // the gap never changes left, top or the cell width.
        float left = tiles.Min(t => t.transform.position.x);
        float top = tiles.Max(t => t.transform.position.y);
        float cell = (tiles.Max(t => t.transform.position.x) - left) / (size - 1);
        string[,] board = new string[size, size];
        foreach (GameObject tile in tiles)
        {
            // Example with size 4 and tiles from x -1.5 to 1.5: cell is 1, and a tile at x 0.5
            // lands in column round(2 / 1) = 2; rows count down from the highest y, so the top row
            // is 0.
            int x = (int)Math.Round((tile.transform.position.x - left) / cell);
            int y = (int)Math.Round((top - tile.transform.position.y) / cell);
            // The cell with no tile stays null, which Show prints as a dot.
            board[x, y] = tile.name;
        }
        return board;
    }

    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        screen.AppendLine("time " + Text(Scene.Find("ButtonClock")) + "  steps " + Text(Scene.Find("ButtonStep")));
        string[,] board = Board();
        for (int y = 0; y < board.GetLength(1); y++)
        {
            // Each cell is padded to three characters, which keeps the columns aligned for names
            // of up to two characters.
            for (int x = 0; x < board.GetLength(0); x++) screen.Append((board[x, y] ?? ".").PadLeft(3));
            screen.AppendLine();
        }
        // Size and layout buttons are left out here and reported on the lit line instead; names
        // come in the order Scene made the objects.
        screen.AppendLine("shown: " + string.Join(" ", Scene.Named.Where(o => (o.name.EndsWith("Panel") || o.GetComponent<UnityEngine.UI.Button>() != null) && !Scene.SizeAndLayoutButtons.Contains(o) && Shown(o)).Select(o => o.name)));
        screen.AppendLine("best: " + Text(Scene.RankinText));
        // Records appear only while RecordPanel passes Shown.
        if (Shown(Scene.RecordPanel)) screen.Append("records:\n" + Text(Scene.RecordPanelText));
        AudioSource music = SoundManager.audioSourceBGM;
        // The sprite's name is the field name that Scene gave it, such as VolumeOn, and a null
        // sprite leaves it empty; music counts as on only while the BGM source plays and is not
        // muted.
        screen.AppendLine("sound: " + Scene.Find("ButtonSound").GetComponent<Image>().sprite?.name + ", music " + (music.isPlaying && !music.mute ? "on" : "off"));
        screen.AppendLine("played: " + string.Join(" ", StandIn.Played));
        // Clearing here makes each screen list only the sounds and animations played since the
        // previous screen.
        StandIn.Played.Clear();
        // Only the first tile's colour is printed, as two hex digits for each of red, green and
        // blue.
        Color32 tile = Tiles()[0].GetComponent<SpriteRenderer>().color;
        screen.AppendLine("dark: " + (ButtonDark.IsDark ? "on" : "off") + ", tiles #" + tile.r.ToString("X2") + tile.g.ToString("X2") + tile.b.ToString("X2"));
        // Both sides are compared as Color32, field by field, so float colours that round to the
        // same bytes count as equal.
        screen.AppendLine("lit: " + string.Join(" ", Scene.SizeAndLayoutButtons.Where(o => ((Color32)o.GetComponent<Image>().color).Equals(ColorManager.GetColor())).Select(o => o.name)));
        // Names whichever object is the parent of Panel1 at this moment.
        screen.AppendLine("screen: " + (UnityEngine.Screen.width < UnityEngine.Screen.height ? "portrait" : "landscape") + ", panels in " + Scene.Find("Panel1").transform.parent.gameObject.name);
        return screen.ToString();
    }

    static string Text(GameObject obj) => obj.GetComponent<TextMeshProUGUI>().text;
}
