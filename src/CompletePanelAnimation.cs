/*
 * Plays the completion clip and sound once per completion. GameManager clears IsAnimation every
 * frame during play or replay, and the first Update after the status turns Complete plays the clip
 * and sets the flag again.
 */
using TMPro;
using UnityEngine;

public class CompletePanelAnimation : MonoBehaviour
{
    public AnimationClip CompletePanel;

    internal static bool IsAnimation;
    // Start is called before the first frame update
    void Start()
    {
        IsAnimation = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsAnimation)
        {
            PanelAninmation();
            IsAnimation = true;
        }
    }

    public void PanelAninmation()
    {
        if (GameManager.gameStatus == GameManager.GameStatus.Complete)
        {
            GetComponent<Animator>().Play(CompletePanel.name); // ãƒ¢ãƒ¼ã‚·ãƒ§ãƒ³ã®å†ç”Ÿ
            SoundManager.PlaySound(SoundManager.Sound_Complete);
        }
    }
}
