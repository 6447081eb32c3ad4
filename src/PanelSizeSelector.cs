/*
 * Board size button: its ObjectOption.ObjectID is the size it stands for. Awake registers every
 * size button, so GameManager.Start can light the restored size before the first frame.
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

    internal static void ChangetButtonBackground(int size)
    {
        ChangetButtonBackground(buttons, size);
    }

    /// <summary>
    /// The button whose ObjectID is id takes the tile colour; the others take its palest tint.
    /// </summary>
    internal static void ChangetButtonBackground(List<GameObject> buttons, int id)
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
