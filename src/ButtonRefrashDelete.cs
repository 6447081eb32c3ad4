/*
 * Delete answer on the refresh panel: clears the records of the current size and layout, then
 * closes the panel.
 */
using UnityEngine;

public class ButtonRefrashDelete : MonoBehaviour
{
    public GameObject RefrashPanel;

    public void OnClick()
    {
        CompleteLog.DeleteLog(GameManager.panelSize, GameManager.panelLayout);
        ButtonRefrashCancel.Close(RefrashPanel);
    }
}
