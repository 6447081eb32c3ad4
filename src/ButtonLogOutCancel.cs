/*
 * Cancel answer on the log-out panel: closes it the way ButtonLogOut opened it, clears IsDispUI and
 * puts back the status that ButtonLogOut kept in gameLastStatus.
 */
using UnityEngine;

public class ButtonLogOutCancel : MonoBehaviour
{
    public GameObject Panel_LogOut;

    public void OnClick()
    {
        ObjectLerpOpen.LeapOpen(Panel_LogOut, false);
        SoundManager.PlaySound(SoundManager.Sound_OpenClose);
        CommonData.IsDispUI = false;
        GameManager.gameStatus = GameManager.gameLastStatus;
    }
}
