/*
 * Adds its own listener at start, so each click on the attached Button plays the clock sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClock : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        SoundManager.PlaySound(SoundManager.Sound_Clock);
    }
}
