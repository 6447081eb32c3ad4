/*
 * Ends a replay at once: it stops the replay's ticks, draws the layout for the current layout id,
 * restores the saved step count and time, runs the completion check and sets Complete.
 */
using UnityEngine;

public class ButtonRePlayStop : MonoBehaviour
{
    public void OnClick()
    {
        int panelSize = GameManager.panelSize;
        // arrPanelinfo is copied here and put back afterwards, so a later replay still starts from
        // the shuffled start.
        int[,] TempPanel = new int[panelSize,panelSize];
        for (int y = 0; y < panelSize;y++)
        {
            for (int x = 0; x < panelSize; x++)
            {
                TempPanel[x, y] = GameManager.arrPanelinfo[x, y];
            }
        }

        PanelLayout.CreatePanelInfo();
        GameManager.CreatePanels(GameManager.arrPanelinfo);

        // The repeating call ends here, so no later replay tick can act on the next board, and a
        // replay stopped while paused leaves the next one unpaused.
        FindObjectOfType<ButtonRePlay>(true).CancelInvoke("MoveStepPanel");
        ButtonRePlay.stepCounter = 0;
        ButtonRePlay.IsPause = false;
        GameManager.StepCount = ButtonRePlay.lastStepCounter;
        GameManager.elapsedTime = ButtonRePlay.lastElapsedTime;
        Panel.CompleteAndDisp();
        
        for (int y = 0; y < panelSize; y++)
        {
            for (int x = 0; x < panelSize; x++)
            {
                GameManager.arrPanelinfo[x,y] = TempPanel[x,y];
            }
        }
        GameManager.gameStatus = GameManager.GameStatus.Complete;
    }
}
