/*
 * Pause button handler that plays the pause sound and hands the toggle to
 * PauseIcon.ChangePauseIcon.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPause : MonoBehaviour
{
    public Sprite PauseImage;
    public Sprite PlayImage;

    public GameObject PauseBtn1;
    public GameObject PauseBtn2;
    private Image image1;
    private Image image2;

    // Start is called before the first frame update
    void Start()
    {
        // The images are looked up once; PauseBtn1 and PauseBtn2 must each carry an Image.
        image1 = PauseBtn1.GetComponent<Image>();
        image2 = PauseBtn2.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnClick()
    {
        Debug.Log("ButtonPause_Click");
        // Pausing applies only during play, so replay, completion and a board not yet started
        // ignore the click.
        if (GameManager.gameStatus == GameManager.GameStatus.RePlay | GameManager.gameStatus == GameManager.GameStatus.Complete | GameManager.gameStatus == GameManager.GameStatus.Wait)
        {
            return;
        }

        PauseIcon.ChangePauseIcon();
        SoundManager.PlaySound(SoundManager.Sound_Pause);

    }
}
