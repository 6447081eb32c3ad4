/*
 * Adds its own listener at start, so each click on the attached Button plays the step sound with 3
 * as the second argument.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonStep : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        SoundManager.PlaySound(SoundManager.Sound_Step, 3);
    }
}
