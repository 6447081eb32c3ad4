/*
 * Toggles the record panel by scaling its height between 0 and 1 and swapping the button icon;
 * opening first refreshes the records shown for the current size and layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonRankingOpen : MonoBehaviour
{
    public GameObject RecordPanel;
    public Sprite OpenImage;
    public Sprite CloseImage;

    Vector3 targetPosition;
    Vector3 targetScale;

    /// <summary>
    /// Starts false, which matches the panel that GameManager.Start collapses to zero height.
    /// </summary>
    private bool IsOpen { get; set; }


    public void OnClick()
    {
        Debug.Log("ButtonRankingOpen_Click");
        Image image = this.gameObject.GetComponent<Image>();
        if (IsOpen)
        {
            targetScale = new Vector3(1, 0, 1);
            ObjectLerpOpen.LeapOpen(RecordPanel, targetScale);

            image.sprite = OpenImage;
            IsOpen = false;
        }
        else
        {
            CompleteLog.DispLogData(GameManager.panelSize, GameManager.panelLayout);
            targetScale = new Vector3(1, 1, 1);
            ObjectLerpOpen.LeapOpen(RecordPanel, targetScale);

            image.sprite = CloseImage;
            IsOpen = true;
        }
        SoundManager.PlaySound(SoundManager.Sound_OpenClose);
    }
}
