/*
 * Cancel answer on the refresh panel: closes it and keeps the records.
 */
using UnityEngine;

public class ButtonRefrashCancel : MonoBehaviour
{
    public GameObject RefrashPanel;

    public void OnClick()
    {
        Close(RefrashPanel);
    }

    /// <summary>
    /// Closes an overlay panel that ButtonRefrashOpen or ButtonLogOut opened, and clears IsDispUI.
    /// </summary>
    internal static void Close(GameObject panel)
    {
        ObjectLerpOpen.LeapOpen(panel, false);
        SoundManager.PlaySound(SoundManager.Sound_OpenClose);
        CommonData.IsDispUI = false;
    }
}
