/*
 * Flips ButtonRePlay.IsPuse, which makes each replay tick return without moving.
 */
using UnityEngine;

public class ButtonRePlayPause : MonoBehaviour
{
    public void OnClick()
    {
        if (ButtonRePlay.IsPuse) { ButtonRePlay.IsPuse = false; }
        else { ButtonRePlay.IsPuse = true; }
    }
}
