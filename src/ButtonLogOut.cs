/*
 * Opens the log-out panel and pauses the game, except during replay. IsDispUI keeps GameManager
 * from showing the pause panel over it, and the earlier status is kept in gameLastStatus.
 */
using UnityEngine;

public class ButtonLogOut : MonoBehaviour
{
    public GameObject Panel_LogOut;
    public GameObject PausePanel;

    public void OnClick()
    {
        if (GameManager.gameStatus == GameManager.GameStatus.RePlay) { return; }

        ObjectLerpOpen.LeapOpen(Panel_LogOut,true);
        SoundManager.PlaySound(SoundManager.Sound_OpenClose);
        CommonData.IsDispUI = true;
        GameManager.gameLastStatus = GameManager.gameStatus;
        GameManager.gameStatus = GameManager.GameStatus.Pause;
    }
}
