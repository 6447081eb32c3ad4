/*
 * Sound button that cycles the level 0, 1, 2, 0, applies it through SoundManager.SetVolume and
 * shows the matching icon; the stored level is shown at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSound : MonoBehaviour
{
    public Sprite VolumeOn;
    public Sprite VolumeOff;
    public Sprite imgSound0;
    public Sprite imgSound1;
    public Sprite imgSound2;

    private void Start()
    {
        ChangeIcon(CommonData.SoundLevel);
    }

    public void OnClick()
    {
        // A level outside 0 to 2 stays unchanged but is still passed to SetVolume.
        if (CommonData.SoundLevel == 0)
        {
            CommonData.SoundLevel = 1;
        }
        else if (CommonData.SoundLevel == 1)
        {
            CommonData.SoundLevel = 2;
        }
        else if (CommonData.SoundLevel == 2)
        {
            CommonData.SoundLevel = 0;
        }

        SoundManager.SetVolume(CommonData.SoundLevel);
        ChangeIcon(CommonData.SoundLevel);
    }

    /// <summary>
    /// Shows VolumeOff when IsSoundStop is true and VolumeOn otherwise.
    /// </summary>
    private void ChangeIcon(bool IsSoundStop)
    {
        Image image = this.gameObject.GetComponent<Image>();
        if (IsSoundStop) { image.sprite = VolumeOff; }
        else { image.sprite = VolumeOn; }
    }

    /// <summary>
    /// A level outside 0 to 2 leaves the sprite as it was.
    /// </summary>
    private void ChangeIcon(int soundLevel)
    {
        Image image = this.gameObject.GetComponent<Image>();
        if (soundLevel == 0) { image.sprite = imgSound0; }
        else if (soundLevel == 1) { image.sprite = imgSound1; }
        else if (soundLevel == 2) { image.sprite = imgSound2; }
    }
}
