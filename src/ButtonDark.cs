/*
 * Dark mode for the tiles on the board: the button toggles it. IsDark is restored and saved by
 * DataManager, and GameManager.CreatePanels calls ChangeDark after it has made the tiles.
 */
using UnityEngine;

public class ButtonDark : MonoBehaviour
{
    internal static bool IsDark;

    public void OnClick()
    {
        IsDark = !IsDark;
        ChangeDark();
        SoundManager.PlaySound(SoundManager.Sound_LightOnOff);
    }

    /// <summary>
    /// Dark mode gives each tile its colour halfway to black; light mode gives it back the colour.
    /// </summary>
    internal static void ChangeDark()
    {
        Color32 color = ColorManager.GetColor();
        if (IsDark)
        {
            color = Color.Lerp(color, Color.black, 0.5f);
        }
        foreach (GameObject panel in GameManager.arrPanels)
        {
            if (panel != null)
            {
                panel.GetComponent<SpriteRenderer>().color = color;
            }
        }
    }
}
