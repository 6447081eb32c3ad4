/*
 * Starts a new board from the complete screen; the status goes to Wait first, so InitGame shuffles
 * a fresh layout instead of rebuilding a replay.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonComplete : MonoBehaviour
{
    public Animator animator;
    public AnimationClip PanelMove;

    public void OnClick()
    {
        Debug.Log("ButtonComplete_Click");
        GameManager.gameStatus = GameManager.GameStatus.Wait;
        GameManager.InitGame(GameManager.panelSize);
        animator.Play(PanelMove.name); // ãƒ¢ãƒ¼ã‚·ãƒ§ãƒ³ã®å†ç”Ÿ
        SoundManager.PlaySound(SoundManager.Sound_PanelChange);
    }
}
