/*
 * Plays background music and sound effects through two AudioSources that Start adds to this
 * object, one for each. Start also copies the inspector clips into statics, so other code can play
 * them with PlaySound, and applies the saved sound level. CommonData.IsSoundStop, set by
 * SetVolume(int), gates every effect. Update mutes the music whenever the game is paused or
 * complete.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static AudioSource audioSourceBGM;
    public static AudioSource audioSourceEffects;
    public AudioClip sound_BGM;
    public AudioClip sound_Move;
    public AudioClip sound_Complete;
    public AudioClip sound_PanelChange;
    public AudioClip sound_OpenClose;
    public AudioClip sound_Pause;
    public AudioClip sound_Step;
    public AudioClip sound_Clock;
    public AudioClip sound_EndApp;
    public AudioClip sound_LightOnOff;
    static AudioClip Sound_BGM;
    internal static AudioClip Sound_Move;
    internal static AudioClip Sound_Complete;
    internal static AudioClip Sound_PanelChange;
    internal static AudioClip Sound_OpenClose;
    internal static AudioClip Sound_Pause;
    internal static AudioClip Sound_Step;
    internal static AudioClip Sound_Clock;
    internal static AudioClip Sound_EndApp;
    internal static AudioClip Sound_LightOnOff;

    void Start()
    {
        Sound_BGM = this.sound_BGM;
        Sound_Move = this.sound_Move;
        Sound_Complete = this.sound_Complete;
        Sound_PanelChange = this.sound_PanelChange;
        Sound_OpenClose = this.sound_OpenClose;
        Sound_Pause = this.sound_Pause;
        Sound_Step = this.sound_Step;
        Sound_Clock = this.sound_Clock;
        Sound_EndApp = this.sound_EndApp;
        Sound_LightOnOff = this.sound_LightOnOff;
        // BGM専用
        audioSourceBGM = this.gameObject.AddComponent<AudioSource>();
        audioSourceBGM.clip = SoundManager.Sound_BGM;
        SetVolume(CommonData.SoundLevel);
        // 効果音専用
        audioSourceEffects = this.gameObject.AddComponent<AudioSource>();

    }

    void Update()
    {
        // mute is rewritten every frame, so a mute set elsewhere lasts only until the next frame;
        // level 0 stays silent because SetVolume also stops playback.
        if (GameManager.gameStatus == GameManager.GameStatus.Complete | GameManager.gameStatus == GameManager.GameStatus.Pause)
        {
            audioSourceBGM.mute = true;
        }
        else
        {
            audioSourceBGM.mute = false;
        }
    }
    /// <summary>
    /// BGMの再生、制御
    /// </summary>
    public static void SetVolume(bool IsSoundStop)
    {
        // This overload only starts or stops the music with whatever clip is set and leaves
        // IsSoundStop untouched, so effects keep playing.
        if (IsSoundStop)
        {
            audioSourceBGM.mute = true;
            audioSourceBGM.Stop();
        }
        else
        {
            audioSourceBGM.mute = false;
            audioSourceBGM.volume = 1f;
            audioSourceBGM.loop = true;
            audioSourceBGM.Play();
        }
    }
    public static void SetVolume(int soundLevel)
    {
        // Levels other than 0, 1 and 2 change nothing.
        if (soundLevel == 0)
        {
            audioSourceBGM.mute = true;
            audioSourceBGM.Stop();
            CommonData.IsSoundStop = true;
        }
        else if (soundLevel == 1)
        {
            // Level 1 clears the music clip, so Play has nothing to sound while effects stay
            // enabled.
            audioSourceBGM.clip = null;
            audioSourceBGM.mute = false;
            audioSourceBGM.volume = 1f;
            audioSourceBGM.loop = true;
            audioSourceBGM.Play();
            CommonData.IsSoundStop = false;
        }
        else if (soundLevel == 2)
        {
            audioSourceBGM.clip = Sound_BGM;
            audioSourceBGM.mute = false;
            audioSourceBGM.volume = 1f;
            audioSourceBGM.loop = true;
            audioSourceBGM.Play();
            CommonData.IsSoundStop = false;
        }
    }
    internal static void PlaySound(AudioClip audioClip)
    {
        if (CommonData.IsSoundStop != true)
        {
            audioSourceEffects.PlayOneShot(audioClip);
        }
    }
    internal static void PlaySound(AudioClip audioClip, int vol)
    {
        if (!CommonData.IsSoundStop)
        {
            // The int volume becomes PlayOneShot's volume scale, so 1 is full volume and 0 is
            // silent.
            audioSourceEffects.PlayOneShot(audioClip, vol);
        }
    }
}
