/*
 * Toggles the game between running and paused and swaps the pause button's sprite to match. Start
 * copies the inspector sprites and the first button's Image into statics so that the static
 * ChangePauseIcon can reach them.
 */
using UnityEngine;
using UnityEngine.UI;
public class PauseIcon : MonoBehaviour
{
    public Sprite PauseImage;
    public Sprite PlayImage;
    public GameObject PauseBtn1;
    public GameObject PauseBtn2;
    static Sprite pauseImage;
    public static Sprite playImage;

    static Image image1;
    static Image image2;
    void Start()
    {
        image1 = PauseBtn1.GetComponent<Image>();
        image2 = PauseBtn2.GetComponent<Image>();
        pauseImage = this.PauseImage;
        playImage = this.PlayImage;
    }

    void Update()
    {
    }
    /// <summary>
    /// ポーズ中なら真ん中に線を入れてアイコン変更
    /// </summary>
    internal static void ChangePauseIcon()
    {
        // Paused goes back to Start and shows the pause sprite; Start goes to Pause, shows the
        // play sprite and stops the button animation.
        if (GameManager.gameStatus == GameManager.GameStatus.Pause)
        {
            GameManager.gameStatus = GameManager.GameStatus.Start;
            image1.sprite = pauseImage;
        }
        else if (GameManager.gameStatus == GameManager.GameStatus.Start)
        {
            GameManager.gameStatus = GameManager.GameStatus.Pause;
            image1.sprite = playImage;
            ButtonPauseAnimation.IsAnimation = false;
        }
        else if(GameManager.gameStatus == GameManager.GameStatus.NotYet)
        {
            // NotYetの場合のみPause状態なので
        }
        else
        {
            // Any other status keeps its value but still shows the play sprite and stops the
            // animation.
            image1.sprite = playImage;
            ButtonPauseAnimation.IsAnimation = false;
        }
    }
}
