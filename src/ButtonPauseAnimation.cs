/*
 * Plays the pause button's clip once each time the game is paused: PauseIcon clears IsAnimation
 * when it pauses, and the next Update plays the clip and sets the flag again.
 */
using UnityEngine;

public class ButtonPauseAnimation : MonoBehaviour
{
    public AnimationClip PauseAnimation;

    internal static bool IsAnimation = true;

    void Update()
    {
        if (!IsAnimation)
        {
            GetComponent<Animator>().Play(PauseAnimation.name);
            IsAnimation = true;
        }
    }
}
