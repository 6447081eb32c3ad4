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

    internal static void Close(GameObject refrashPanel)
    {
        ObjectLerpOpen.LeapOpen(refrashPanel, false);
        SoundManager.PlaySound(SoundManager.Sound_OpenClose);
        CommonData.IsDispUI = false;
    }
}
