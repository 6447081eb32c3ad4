/*
 * Replays the logged moves from the shuffled start. OnClick saves the step count and time, then
 * sets RePlay so that InitGame rebuilds the start without shuffling or clearing the log. It then
 * calls MoveStepPanel every 0.3 s, starting after 0.5 s. The static counters are shared with the
 * replay pause and stop buttons.
 */
using System.Linq;
using UnityEngine;

public class ButtonRePlay : MonoBehaviour
{
    public GameObject RePlayPanel;

    internal static int stepCounter;
    internal static int lastStepCounter;
    internal static float lastElapsedTime;
    internal static bool IsPause;

    public void OnClick()
    {
        Debug.Log("ButtonRePlay_Click");
        if (!(CommonData.PanelStepLog.Any())) { return; }

        SoundManager.PlaySound(SoundManager.Sound_Clock);
        lastStepCounter = GameManager.StepCount;
        lastElapsedTime = GameManager.elapsedTime;

        GameManager.StepCount = 0;
        GameManager.gameStatus = GameManager.GameStatus.RePlay;
        GameManager.InitGame(GameManager.panelSize);

        // The method is named by a string, so renaming MoveStepPanel breaks the replay.
        InvokeRepeating("MoveStepPanel",0.5f,0.3f);
    }

    private void MoveStepPanel()
    {
        if (IsPause) { return; }

        // With 3 logged moves, the tick after the third move finds 3 <= 3, restores the step count
        // and ends in Complete.
        if (CommonData.PanelStepLog.Count <= stepCounter)
        {
            GameManager.StepCount = lastStepCounter;
            stepCounter = 0;
            CancelInvoke("MoveStepPanel");
            GameManager.gameStatus = GameManager.GameStatus.Complete;
            return; 
        }
        CommonData.PanelStepRec panelStepRec = CommonData.PanelStepLog[stepCounter];
        GameObject nextMovePanel = GameManager.arrPanels[panelStepRec.point.X, panelStepRec.point.Y];
        // A tick during a slide does nothing, and stepCounter advances only when the click made a
        // move, so no step is skipped.
        if (CommonData.IsMoveLock == false)
        {
            if (nextMovePanel.GetComponent<Panel>().OnClick())
            {
                stepCounter++;
            }
        }

    }
}
