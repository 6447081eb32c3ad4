/*
 * Ends a replay at once: it draws the layout for the current layout id, restores the saved step
 * count and time, runs the completion check and sets Complete.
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

        GameManager.CreatePanelInfo();
        GameManager.CreatePanels(GameManager.arrPanelinfo);

        // Setting the counter to the log length makes the next replay tick stop the repeating
        // call.
        ButtonRePlay.stepCounter = CommonData.PanelStepLog.Count; 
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
