/*
 * Flips ButtonRePlay.IsPause, which makes each replay tick return without moving.
 */
using UnityEngine;

public class ButtonRePlayPause : MonoBehaviour
{
    public void OnClick()
    {
        if (ButtonRePlay.IsPause) { ButtonRePlay.IsPause = false; }
        else { ButtonRePlay.IsPause = true; }
    }
}
