/*
 * Quit answer on the log-out panel: plays the end sound and quits the application. The engine then
 * calls OnApplicationQuit, where GameManager saves the records and DataManager the settings.
 */
using UnityEngine;

public class ButtonLogOutQuit : MonoBehaviour
{
    public void OnClick()
    {
        SoundManager.PlaySound(SoundManager.Sound_EndApp);
        Application.Quit();
    }
}
