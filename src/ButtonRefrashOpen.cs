/*
 * Opens the refresh panel, which asks whether to clear the current board's records. IsDispUI is
 * set while it is open; the game's status is left alone.
 */
using UnityEngine;

public class ButtonRefrashOpen : MonoBehaviour
{
    public GameObject RefrashPanel;

    public void OnClick()
    {
        ObjectLerpOpen.LeapOpen(RefrashPanel, true);
        SoundManager.PlaySound(SoundManager.Sound_OpenClose);
        CommonData.IsDispUI = true;
    }
}
