/*
 * Runs the puzzle board and the per-frame status display. Two static grids indexed [x, y] describe
 * the board: arrPanelinfo holds tile numbers, with panelSize squared marking the empty slot, and
 * arrPanels holds the tile objects, with null at the empty slot. For a fresh game, InitGame builds
 * and shuffles arrPanelinfo, and CreatePanels then turns it into tiles. Tile moves later change
 * only arrPanels, so arrPanelinfo keeps the shuffled start that a replay rebuilds from. gameStatus
 * is shared with the button and Panel scripts, and it decides which panels and buttons Update
 * shows each frame.
 */
using UnityEngine;
using TMPro;
using static System.Math;
using System.Drawing;

public class GameManager : MonoBehaviour
{
    public GameObject CompletePanel;
    public GameObject PausePanel;
    public GameObject BasePanel;
    public GameObject NumPanel;
    public GameObject LogOutPanel;
    public GameObject RefrashPanel;
    public GameObject GameStepTextBox;
    public GameObject GameTimeTextBox;
    public GameObject btnPanelPause;
    public GameObject btnPanelComplete;
    public GameObject RecordPanel;
    public GameObject RecordPanelText;
    public GameObject btnReplay;
    public GameObject btnReplayStop;
    public GameObject ImageBest;
    public GameObject RankinText;
    public GameObject DispPanel;

    /// <summary>
    /// Static copies of the inspector references, needed because InitGame and CreatePanels are
    /// static; Start must set them before the first InitGame call.
    /// </summary>
    private static GameObject basePanel;
    private static GameObject numPanel;
    private static GameObject dispPanel;
    private int screenWidth = Screen.width;
    private int screenHeight = Screen.height;

    /// <summary>
    /// Board offsets and tile scale, computed in InitGame and used by CreatePanels to place tiles.
    /// </summary>
    private static float shiftPosX = 0;
    private static float shiftPosY = 0;
    private static float marginX = 0f;
    private static float marginY = 0.5f;

    private static float pSize = 0;
    public static Time GameTime = new Time();
    public static int StepCount = 0;
    /// <summary>
    /// Seconds of play, accumulated only while the status is Start, so pausing freezes the clock.
    /// </summary>
    public static float elapsedTime = 0;

    /// <summary>
    /// World width of the board; each cell is baseSize / panelSize wide, which Panel also uses as
    /// its step distance.
    /// </summary>
    internal static float baseSize = 6.0f;
    public static int panelSize;
    public static int panelLayout;
    private ColorManager colorManager = new ColorManager();

    /// <summary>
    /// Tile numbers per cell, indexed [x, y] with y counting rows downward; panelSize squared marks
    /// the empty slot.
    /// </summary>
    internal static int[,] arrPanelinfo { get; set; }
    /// <summary>
    /// Tile objects per cell, indexed the same way as arrPanelinfo and null at the empty slot;
    /// Panel keeps it current as tiles slide.
    /// </summary>
    public static GameObject[,] arrPanels;
    internal enum GameStatus { Wait, Start, Pause, Complete ,RePlay, NotYet }
    internal static GameStatus gameStatus = GameStatus.Wait;
    /// <summary>
    /// Status saved by ButtonLogOut before it forces Pause.
    /// </summary>
    internal static GameStatus gameLastStatus = GameStatus.Wait;
    public ParticleSystem CompleteParticle;
    internal static ParticleSystem completeParticle;

    // Start is called before the first frame update
    void Start()
    {
        QualitySettings.vSyncCount = 0;// VSyncã‚’ç„¡åŠ¹åŒ–
        Application.targetFrameRate = 120;// FPSå€¤è¨­å®šä¸è¦ã‹ã‚‚ï¼Ÿ

        // Records are loaded before anything can log a completion.
        CompleteLog.LoadData();
        CompletePanel.SetActive(false);
        PausePanel.SetActive(false);

        basePanel = BasePanel;
        numPanel = NumPanel;
        dispPanel = DispPanel;
        InitGame(panelSize);

        completeParticle = CompleteParticle;
        btnPanelPause.SetActive(false);
        btnPanelComplete.SetActive(false);
        btnReplay.SetActive(false);
        btnReplayStop.SetActive(false);

        PanelSizeSelector.ChangeButtonBackground(panelSize);
        PanelLayoutSelector.ChangePanelLayout(panelLayout);
        Vector3 targetScale = new Vector3(1, 0, 1);
        // The record, log-out and refresh panels start collapsed to zero height and are opened by
        // scaling Y back up.
        this.RecordPanel.GetComponent<Transform>().localScale = targetScale;
        this.LogOutPanel.GetComponent<Transform>().localScale = targetScale;
        this.RefrashPanel.GetComponent<Transform>().localScale = targetScale;
    }
    private void OnApplicationQuit()
    {
        CompleteLog.SaveData();
    }
    // Update is called once per frame
    void Update()
    {
        // Each status branch resets the buttons and texts every frame, so a status change made by
        // any script shows on the next frame.
        if (gameStatus == GameStatus.Wait)
        {
            GameTimeTextBox.GetComponent<TextMeshProUGUI>().text = "00:00";
            GameStepTextBox.GetComponent<TextMeshProUGUI>().text = StepCount.ToString();
            this.btnReplay.SetActive(false);
            this.btnReplayStop.SetActive(false);
        }

        if (gameStatus == GameStatus.Start)
        {
            elapsedTime += Time.deltaTime;
            string stringElapsedTime = CompleteLog.GetStringElapsedTime(elapsedTime);
            GameTimeTextBox.GetComponent<TextMeshProUGUI>().text = stringElapsedTime;
            this.btnReplay.SetActive(false);
            this.btnReplayStop.SetActive(false);
            GameStepTextBox.GetComponent<TextMeshProUGUI>().text = StepCount.ToString();
            // Clearing IsAnimation during play lets CompletePanelAnimation play its clip once when
            // the status turns Complete.
            CompletePanelAnimation.IsAnimation = false;
        }

        if (gameStatus == GameStatus.Complete)
        {
            CompletePanel.SetActive(true);
            PausePanel.SetActive(false);
            btnPanelPause.SetActive(false);
            btnPanelComplete.SetActive(true);
            CompleteLog.DispRankin(true);
            btnReplay.SetActive(true);
            btnReplayStop.SetActive(false);
            GameStepTextBox.GetComponent<TextMeshProUGUI>().text = StepCount.ToString();


        }
        else
        {
            CompletePanel.SetActive(false);
        }

        if (gameStatus == GameStatus.Pause)
        {
            // The pause panel stays hidden while another overlay, such as the log-out panel, has
            // set IsDispUI.
            if (!CommonData.IsDispUI)
            {
                PausePanel.SetActive(true);
            }

            CompletePanel.SetActive(false);
            btnPanelPause.SetActive(true);
            btnPanelComplete.SetActive(false);
            
        }
        else
        {
            PausePanel.SetActive(false);
            
        }
        if (gameStatus == GameStatus.RePlay)
        {
            GameStepTextBox.GetComponent<TextMeshProUGUI>().text = StepCount.ToString();
            this.btnReplay.SetActive(false);
            this.btnReplayStop.SetActive(true);
            CompletePanelAnimation.IsAnimation = false;
        }

    }

    /// <summary>
    /// Sets up the board with PanelSize cells per side. Example for 4: pSize is 0.95 / 4 = 0.2375,
    /// the cell width is 6 / 4 = 1.5, shiftPosX is -(0.75 * 3) = -2.25 and shiftPosY is 2.25 + 0.5
    /// = 2.75, so the columns sit at -2.25, -0.75, 0.75 and 2.25, centred on the base panel.
    /// </summary>
    internal static void InitGame(int PanelSize)
    {
        panelSize = PanelSize;
        // The base panel is scaled 1% larger than the board width baseSize.
        float c = 1.01f;
        basePanel.transform.localScale = new Vector3(baseSize * c, baseSize * c, 0);
        float RateSize = 0.95f;
        pSize = 1.0f / panelSize * RateSize;
        shiftPosX = -((baseSize / panelSize / 2) * (panelSize - 1));
        shiftPosY  = -shiftPosX;
        shiftPosX += marginX;
        shiftPosY += marginY;
        StepCount = 0;

        // æ–°è¦ã«æç”»
        if (gameStatus != GameStatus.RePlay)
        {
            //é…åˆ—æƒ…å ±
            PanelLayout.CreatePanelInfo();
            ShuffleGame();
            // The log is cleared only for a fresh game, after the shuffle, so it holds just the
            // player's moves; during RePlay, arrPanelinfo still holds the shuffled start and the
            // log is kept.
            CommonData.PanelStepLog.Clear();
        }

        CreatePanels(arrPanelinfo);
        dispPanel.GetComponent<UnityEngine.UI.Image>().color = ColorManager.GetSecondColor();
    }

    /// <summary>
    /// Calls the layout builder for panelLayoutId: ids 0 to 2 pick the parallel, spiral or snake
    /// builder with false, and ids 3 to 5 pick the same builders with true; any other id leaves
    /// arrPanelinfo as it was.
    /// </summary>
    internal static void CreatePanelInfo()
    {
        if (PanelLayoutSelector.panelLayoutId == 0)
        {
            PanelLayout.CreatePanelInfoParallel(false);
        }
        else if (PanelLayoutSelector.panelLayoutId == 1)
        {
            PanelLayout.CreatePanelInfoSpiral(false);
        }
        else if (PanelLayoutSelector.panelLayoutId == 2)
        {
            PanelLayout.CreatePanelInfoSnake(false);
        }
        else if (PanelLayoutSelector.panelLayoutId == 3)
        {
            PanelLayout.CreatePanelInfoParallel(true);
        }
        else if (PanelLayoutSelector.panelLayoutId == 4)
        {
            PanelLayout.CreatePanelInfoSpiral(true);
        }
        else if (PanelLayoutSelector.panelLayoutId == 5)
        {
            PanelLayout.CreatePanelInfoSnake(true);
        }
    }

    internal static void CreatePanels(int[,] arrInfo)
    {
        // A fresh grid is made on each call, so no cell keeps an object from the last board.
        arrPanels = new GameObject[panelSize, panelSize];
        //ãƒ‘ãƒãƒ«ã‚’ä¸€æƒ
        foreach (Transform n in basePanel.transform)
        {
            // Destroy takes effect at the end of the frame, so the old tiles disappear only after
            // the new ones have been added.
            Destroy(n.gameObject);
        }

        //ãƒ‘ãƒãƒ«ã®ä½œæˆ
        for (int y = 0; y < panelSize; y++)
        {
            for (int x = 0; x < panelSize; x++)
            {
                int panelNum = arrInfo[x, y];
                // The empty slot gets no tile, which leaves its arrPanels cell null; GetPanelsPos
                // relies on that to find the gap.
                if (panelNum == panelSize * panelSize)
                {
                    continue;
                }
                float e = baseSize / panelSize;
                // y is negated so that row 0 sits at the top.
                Vector3 pos = new Vector3(x * e + shiftPosX, -y * e + shiftPosY, 0);
                GameObject panel = Instantiate(numPanel, pos, Quaternion.identity, basePanel.transform);
                panel.transform.localScale = new Vector3(pSize, pSize, 0);
                panel.GetComponent<SpriteRenderer>().color = ColorManager.GetColor();

                // The name and the text child both show the tile number; dispID is the value the
                // move logic compares.
                panel.name = panelNum.ToString();

                Transform transform = panel.transform.Find("PanelTextID");
                if (transform != null)
                {
                    transform.GetComponent<TextMeshPro>().text = panelNum.ToString();
                }
                panel.GetComponent<Panel>().dispID = panelNum;
                arrPanels[x, y] = panel;
            }
        }
        ButtonDark.ChangeDark();
    }

    /// <summary>
    /// Scrambles arrPanelinfo by moving the empty slot panelSize * 300 times in random directions,
    /// which is 1200 moves for a 4 by 4 board. Each move only swaps the gap with a neighbour, so
    /// the result can always be solved by sliding.
    /// </summary>
    internal static void ShuffleGame()
    {
        StepCount = 0;
        elapsedTime = 0;
        for (int ShuffleCount = 0; ShuffleCount < panelSize * 300; ShuffleCount++)
        {
            int count = 0;
            // A direction that would leave the board restarts the loop with a new random
            // direction, so every counted shuffle is a real move.
            while (true)
            {
                count++;
                Point p = GetPanelinfoPos(panelSize * panelSize);
                // Range's upper bound is exclusive, giving 1 to 4: up, right, down, left.
                int direction = UnityEngine.Random.Range(1, 5);

                if (direction == 1)
                {
                    if (p.Y - 1 < 0) { continue; }
                    int panelIdYUp = arrPanelinfo[p.X, p.Y - 1];
                    arrPanelinfo[p.X , p.Y - 1] = panelSize * panelSize;
                    arrPanelinfo[p.X , p.Y] = panelIdYUp;
                }
                else if (direction == 2)
                {
                    if (p.X + 1 >= panelSize) { continue; }
                    int panelIdXNext = arrPanelinfo[p.X + 1, p.Y];
                    arrPanelinfo[p.X + 1, p.Y] = panelSize * panelSize;
                    arrPanelinfo[p.X, p.Y] = panelIdXNext;

                }
                else if (direction == 3)
                {
                    if (p.Y + 1 >= panelSize) { continue; }
                    int panelIdYNext = arrPanelinfo[p.X, p.Y + 1];
                    arrPanelinfo[p.X, p.Y + 1] = panelSize * panelSize;
                    arrPanelinfo[p.X, p.Y] = panelIdYNext;
                }
                else if (direction == 4)
                {
                    if (p.X-1 < 0) { continue; }
                    int panelIdXBack = arrPanelinfo[p.X - 1, p.Y];
                    arrPanelinfo[p.X - 1, p.Y] = panelSize * panelSize;
                    arrPanelinfo[p.X, p.Y] = panelIdXBack;
                }
                break;
            }
        }
        return;
    }

    /// <summary>
    /// Scans the whole grid for dispId and returns its [x, y]; the last match wins, and when
    /// nothing matches it returns (0, 0).
    /// </summary>
    internal static Point GetPanelinfoPos(int dispId)
    {
        Point resultPos = new Point();
        for (int y = 0; y < panelSize; y++)
        {
            for (int x = 0; x < panelSize; x++)
            {
                if (arrPanelinfo[x, y] == dispId)
                {
                    resultPos.X = x;
                    resultPos.Y = y;
                }
            }

        }
        return resultPos;
    }
    /// <summary>
    /// Finds the tile object with dispId and returns its cell. While scanning it also notes the
    /// null cell, so asking for an id that no tile has, such as panelSize squared, yields the empty
    /// slot; with neither found it returns (0, 0).
    /// </summary>
    internal static Point GetPanelsPos(int dispId)
    {
        Point resultPos = new Point();
        Point shiftPos = new Point();
        for (int y = 0; y < panelSize; y++)
        {
                for (int x = 0; x < panelSize; x++)
                    {
                if (arrPanels[x,y] == null)
                {
                    shiftPos.X = x;
                    shiftPos.Y = y;
                }
                else if (arrPanels[x,y].GetComponent<Panel>().dispID == dispId)
                {
                    resultPos.X = x;
                    resultPos.Y = y;
                    return resultPos;
                }
            }
        }
        return shiftPos;
    }

}
