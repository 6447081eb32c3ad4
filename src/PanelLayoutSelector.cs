/*
 * Layout button: pressing it starts a new board in the layout that its ObjectOption.ObjectID
 * stands for (0 row, 1 snake, 2 spiral, 3 to 5 the same reversed). Awake registers every layout
 * button, so GameManager.Start can light the restored layout before the first frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelLayoutSelector : MonoBehaviour
{
    static List<GameObject> buttons = new List<GameObject>();

    /// <summary>
    /// The layout that PanelLayout builds and CompleteCheck checks: the same value as
    /// GameManager.panelLayout, which DataManager restores and saves.
    /// </summary>
    internal static int panelLayoutId => GameManager.panelLayout;

    void Awake()
    {
        buttons.Add(this.gameObject);
    }

    /// <summary>
    /// Starts a new board in this button's layout; a replay is left alone, since a new board would
    /// clear the move log that it reads.
    /// </summary>
    public void OnClick()
    {
        if (GameManager.gameStatus == GameManager.GameStatus.RePlay) { return; }

        int layoutId = this.gameObject.GetComponent<ObjectOption>().ObjectID;
        GameManager.panelLayout = layoutId;
        GameManager.gameStatus = GameManager.GameStatus.Wait;
        GameManager.InitGame(GameManager.panelSize);
        ChangePanelLayout(layoutId);
        SoundManager.PlaySound(SoundManager.Sound_PanelChange);
    }

    internal static void ChangePanelLayout(int layoutId)
    {
        PanelSizeSelector.ChangeButtonBackground(buttons, layoutId);
    }
}
