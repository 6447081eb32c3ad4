/*
 * Layout button: its ObjectOption.ObjectID is the layout id it stands for (0 row, 1 snake, 2
 * spiral, 3 to 5 the same reversed). Awake registers every layout button, so GameManager.Start can
 * light the restored layout before the first frame.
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

    internal static void ChangetPanelLayout(int layoutId)
    {
        PanelSizeSelector.ChangetButtonBackground(buttons, layoutId);
    }
}
