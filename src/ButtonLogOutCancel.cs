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
        ButtonRefrashCancel.Close(Panel_LogOut);
        GameManager.gameStatus = GameManager.gameLastStatus;
    }
}
