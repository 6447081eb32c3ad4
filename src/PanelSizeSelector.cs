/*
 * Board size button: pressing it starts a new board of the size that its ObjectOption.ObjectID
 * stands for. Awake registers every size button, so GameManager.Start can light the restored size
 * before the first frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelSizeSelector : MonoBehaviour
{
    static List<GameObject> buttons = new List<GameObject>();

    void Awake()
    {
        buttons.Add(this.gameObject);
    }

    /// <summary>
    /// Starts a new board of this button's size; a replay is left alone, since a new board would
    /// clear the move log that it reads.
    /// </summary>
    public void OnClick()
    {
        if (GameManager.gameStatus == GameManager.GameStatus.RePlay) { return; }

        int size = this.gameObject.GetComponent<ObjectOption>().ObjectID;
        GameManager.gameStatus = GameManager.GameStatus.Wait;
        GameManager.InitGame(size);
        ChangeButtonBackground(size);
        SoundManager.PlaySound(SoundManager.Sound_PanelChange);
    }

    internal static void ChangeButtonBackground(int size)
    {
        ChangeButtonBackground(buttons, size);
    }

    /// <summary>
    /// The button whose ObjectID is id takes the tile colour; the others take its palest tint.
    /// </summary>
    internal static void ChangeButtonBackground(List<GameObject> buttons, int id)
    {
        foreach (GameObject button in buttons)
        {
            if (button.GetComponent<ObjectOption>().ObjectID == id)
            {
                button.GetComponent<Image>().color = ColorManager.GetColor();
            }
            else
            {
                button.GetComponent<Image>().color = ColorManager.GetSecondColorStatic();
            }
        }
    }
}
