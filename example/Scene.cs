// The game's scene, built in code as the Unity editor would have saved it: every script of src/ on
// an object, every inspector field that a script reads filled in. Sprites and clips are blank
// placeholders named after their fields.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>The panels and buttons, each named after its script, in the order they were made.</summary>
    public static List<GameObject> Named = new List<GameObject>();
    /// <summary>
    /// Handles that Program reads when it builds the screen; Build sets each of them.
    /// </summary>
    public static GameObject BasePanel, RecordPanel, RecordPanelText, RankinText, PanelVertical, PanelHorizontal;
    /// <summary>
    /// Twelve objects: the six size buttons, then the six layout buttons.
    /// </summary>
    public static List<GameObject> SizeAndLayoutButtons = new List<GameObject>();

    /// <summary>
    /// StandIn.Load runs Build with loading set, so AddComponent and SetActive wake nothing yet.
    /// Only after Build does Awake run, for each active script in the order it was added. That is
    /// why a field below can be assigned after its script is added and still be set before any
    /// Awake or Start.
    /// </summary>
    public static void Load() => StandIn.Load(Build);

    /// <summary>
    /// First throws when no object has that name, so a misspelt name fails at once instead of
    /// returning null.
    /// </summary>
    public static GameObject Find(string name) => Named.First(o => o.name == name);

    static void Build()
    {
        // Scripts wake and start in the order they are added. GameManager is the last script that
        // Build adds, so its Awake and its Start come after those of every other script.
        GameObject managers = Make("Managers", null);
        managers.AddComponent<DataManager>();
        managers.AddComponent<CommonData>();
        managers.AddComponent<PanelLayout>();
        managers.AddComponent<CompleteCheck>();
        managers.AddComponent<ObjectLerpOpen>();
        managers.AddComponent<ClickBlocker>();
        // The EventSystem's Awake makes it EventSystem.current.
        Make("EventSystem", null).AddComponent<EventSystem>();

        // Each clip is a bare object named after its field, and PlayOneShot records that name,
        // which is what the screen's played line shows.
        SoundManager sound = managers.AddComponent<SoundManager>();
        sound.sound_BGM = Asset<AudioClip>("sound_BGM");
        sound.sound_Move = Asset<AudioClip>("sound_Move");
        sound.sound_Complete = Asset<AudioClip>("sound_Complete");
        sound.sound_PanelChange = Asset<AudioClip>("sound_PanelChange");
        sound.sound_OpenClose = Asset<AudioClip>("sound_OpenClose");
        sound.sound_Pause = Asset<AudioClip>("sound_Pause");
        sound.sound_Step = Asset<AudioClip>("sound_Step");
        sound.sound_Clock = Asset<AudioClip>("sound_Clock");
        sound.sound_EndApp = Asset<AudioClip>("sound_EndApp");
        sound.sound_LightOnOff = Asset<AudioClip>("sound_LightOnOff");

        // The tile prefab sits under an inactive holder, so it is never a tile itself.
        GameObject prefabs = Make("Prefabs", null);
        // The holder goes inactive while loading, so the prefab's Panel is never woken or updated.
        // Copies made by Instantiate take NumPanel's own activeSelf, which is true, so they are
        // live under their new parent.
        prefabs.SetActive(false);
        GameObject numPanel = Make("NumPanel", prefabs);
        numPanel.AddComponent<SpriteRenderer>();
        numPanel.AddComponent<Panel>();
        // The text child is copied along with every tile made from the prefab.
        Make("PanelTextID", numPanel).AddComponent<TextMeshPro>();

        PanelVertical = Make("PanelVertical", null);
        // This is the same 720 by 1612 that the screen starts at.
        PanelVertical.GetComponent<RectTransform>().sizeDelta = new Vector2(720, 1612);
        PanelHorizontal = Make("PanelHorizontal", null);
        // All six panels start under PanelVertical; OrientationChangeDetector is given them and
        // both holders further down.
        GameObject[] panels = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            panels[i] = Make("Panel" + (i + 1), PanelVertical);
        }

        // Panel1: the clock and step boxes.
        GameObject timeBox = Button<ButtonClock>(panels[0], null, null).gameObject;
        // Neither box gets an onClick listener, so pressing it does nothing; Program reads their
        // texts as the time and the step count.
        timeBox.AddComponent<TextMeshProUGUI>();
        GameObject stepBox = Button<ButtonStep>(panels[0], null, null).gameObject;
        stepBox.AddComponent<TextMeshProUGUI>();

        // Panel2: the board and the panels laid over it.
        GameObject dispPanel = Make("DispPanel", panels[1]);
        // DispPanel and BasePanel lie side by side under Panel2, not one inside the other.
        dispPanel.AddComponent<Image>();
        // Tiles become children of BasePanel, which is where Program.Tiles looks for them; its
        // Animator records each state that it plays.
        BasePanel = Make("BasePanel", panels[1]);
        BasePanel.AddComponent<SpriteRenderer>();
        BasePanel.AddComponent<Animator>();
        GameObject completePanel = Make("CompletePanel", panels[1]);
        completePanel.AddComponent<Animator>();
        completePanel.AddComponent<CompletePanelAnimation>().CompletePanel = Asset<AnimationClip>("CompletePanel");
        GameObject imageBest = Make("ImageBest", completePanel);
        imageBest.AddComponent<Image>();
        RankinText = Make("RankinText", completePanel);
        RankinText.AddComponent<TextMeshProUGUI>();
        RankinText.AddComponent<CanvasRenderer>();
        RankinText.AddComponent<UGUI_Animation>();
        // The lambda picks the method on the script instance just made, so the listener calls that
        // instance's OnClick.
        ButtonComplete buttonComplete = Button<ButtonComplete>(completePanel, null, b => b.OnClick);
        buttonComplete.animator = BasePanel.GetComponent<Animator>();
        buttonComplete.PanelMove = Asset<AnimationClip>("PanelMove");
        GameObject pausePanel = Make("PausePanel", panels[1]);
        GameObject pauseMark = Make("PauseMark", pausePanel);
        pauseMark.AddComponent<Image>();

        // Panel3: the game's buttons.
        ButtonPause buttonPause = Button<ButtonPause>(panels[2], null, b => b.OnClick);
        // ButtonPause is given its own object as PauseBtn1 and the mark inside PausePanel as
        // PauseBtn2.
        GameObject pauseButton = buttonPause.gameObject;
        buttonPause.PauseImage = Asset<Sprite>("PauseImage");
        buttonPause.PlayImage = Asset<Sprite>("PlayImage");
        buttonPause.PauseBtn1 = pauseButton;
        buttonPause.PauseBtn2 = pauseMark;
        // PauseIcon sits on the same object as ButtonPause and gets the same sprites and objects.
        PauseIcon pauseIcon = pauseButton.AddComponent<PauseIcon>();
        pauseIcon.PauseImage = buttonPause.PauseImage;
        pauseIcon.PlayImage = buttonPause.PlayImage;
        pauseIcon.PauseBtn1 = pauseButton;
        pauseIcon.PauseBtn2 = pauseMark;
        pauseButton.AddComponent<Animator>();
        pauseButton.AddComponent<ButtonPauseAnimation>().PauseAnimation = Asset<AnimationClip>("PauseAnimation");
        // The button starts out showing PauseImage.
        pauseButton.GetComponent<Image>().sprite = buttonPause.PauseImage;

        ButtonRankingOpen rankingOpen = Button<ButtonRankingOpen>(panels[2], null, b => b.OnClick);
        rankingOpen.OpenImage = Asset<Sprite>("OpenImage");
        rankingOpen.CloseImage = Asset<Sprite>("CloseImage");
        ButtonSound buttonSound = Button<ButtonSound>(panels[2], null, b => b.OnClick);
        buttonSound.VolumeOn = Asset<Sprite>("VolumeOn");
        buttonSound.VolumeOff = Asset<Sprite>("VolumeOff");
        buttonSound.imgSound0 = Asset<Sprite>("imgSound0");
        buttonSound.imgSound1 = Asset<Sprite>("imgSound1");
        buttonSound.imgSound2 = Asset<Sprite>("imgSound2");
        Button<ButtonDark>(panels[2], null, b => b.OnClick);
        ButtonRePlay buttonRePlay = Button<ButtonRePlay>(panels[2], null, b => b.OnClick);
        // ReplayButtons is a plain holder with no Button; ButtonRePlay gets it as RePlayPanel, and
        // it holds the stop and pause buttons.
        GameObject replayButtons = Make("ReplayButtons", panels[2]);
        buttonRePlay.RePlayPanel = replayButtons;
        Button<ButtonRePlayStop>(replayButtons, null, b => b.OnClick);
        Button<ButtonRePlayPause>(replayButtons, null, b => b.OnClick);
        ButtonLogOut buttonLogOut = Button<ButtonLogOut>(panels[2], null, b => b.OnClick);

        // Panel4 and Panel5: the size and layout buttons.
        for (int size = 3; size <= 8; size++)
        {
            // The names run from Size3 to Size8, and ObjectID equals the size, such as 5 for
            // Size5.
            PanelSizeSelector selector = Button<PanelSizeSelector>(panels[3], "Size" + size, b => b.OnClick);
            selector.gameObject.AddComponent<ObjectOption>().ObjectID = size;
            SizeAndLayoutButtons.Add(selector.gameObject);
        }
        for (int layout = 0; layout <= 5; layout++)
        {
            // The names run from Layout0 to Layout5, and ObjectID runs from 0 to 5, all under
            // Panel5.
            PanelLayoutSelector selector = Button<PanelLayoutSelector>(panels[4], "Layout" + layout, b => b.OnClick);
            selector.gameObject.AddComponent<ObjectOption>().ObjectID = layout;
            SizeAndLayoutButtons.Add(selector.gameObject);
        }

        // Panel6: the records, log-out and refresh panels.
        RecordPanel = Make("RecordPanel", panels[5]);
        // RecordPanel and its text sit in Panel6 and are shared by ButtonRankingOpen, CompleteLog
        // and GameManager.
        RecordPanelText = Make("RecordPanelText", RecordPanel);
        RecordPanelText.AddComponent<TextMeshProUGUI>();
        rankingOpen.RecordPanel = RecordPanel;
        GameObject logOutPanel = Make("LogOutPanel", panels[5]);
        buttonLogOut.Panel_LogOut = logOutPanel;
        buttonLogOut.PausePanel = pausePanel;
        Button<ButtonLogOutQuit>(logOutPanel, null, b => b.OnClick);
        Button<ButtonLogOutCancel>(logOutPanel, null, b => b.OnClick).Panel_LogOut = logOutPanel;
        // RefrashPanel is made before its open button, so it comes earlier in Named, although the
        // button is placed in Panel3 with the game's other buttons.
        GameObject refrashPanel = Make("RefrashPanel", panels[5]);
        Button<ButtonRefrashOpen>(panels[2], null, b => b.OnClick).RefrashPanel = refrashPanel;
        Button<ButtonRefrashDelete>(refrashPanel, null, b => b.OnClick).RefrashPanel = refrashPanel;
        Button<ButtonRefrashCancel>(refrashPanel, null, b => b.OnClick).RefrashPanel = refrashPanel;

        // CompleteLog gets the text and image components, not the objects that hold them.
        CompleteLog completeLog = managers.AddComponent<CompleteLog>();
        completeLog.RankinText = RankinText.GetComponent<TextMeshProUGUI>();
        completeLog.RecordText = RecordPanelText.GetComponent<TextMeshProUGUI>();
        completeLog.ImageBest = imageBest.GetComponent<Image>();

        // OrientationChangeDetector gets both holders and all six panels.
        OrientationChangeDetector orientation = managers.AddComponent<OrientationChangeDetector>();
        orientation.panelHorizontal = PanelHorizontal;
        orientation.panelVertical = PanelVertical;
        orientation.panel1 = panels[0];
        orientation.panel2 = panels[1];
        orientation.panel3 = panels[2];
        orientation.panel4 = panels[3];
        orientation.panel5 = panels[4];
        orientation.panel6 = panels[5];

        // GameManager is handed the tile prefab NumPanel and the objects that it shows, hides and
        // writes to.
        GameManager game = managers.AddComponent<GameManager>();
        game.CompletePanel = completePanel;
        game.PausePanel = pausePanel;
        game.BasePanel = BasePanel;
        game.NumPanel = numPanel;
        game.LogOutPanel = logOutPanel;
        game.RefrashPanel = refrashPanel;
        game.GameStepTextBox = stepBox;
        game.GameTimeTextBox = timeBox;
        game.btnPanelPause = pauseMark;
        game.btnPanelComplete = buttonComplete.gameObject;
        game.RecordPanel = RecordPanel;
        game.RecordPanelText = RecordPanelText;
        game.btnReplay = buttonRePlay.gameObject;
        game.btnReplayStop = replayButtons;
        game.ImageBest = imageBest;
        game.RankinText = RankinText;
        game.DispPanel = dispPanel;
        // The particle system is a component on Managers itself.
        game.CompleteParticle = managers.AddComponent<ParticleSystem>();
    }

    static GameObject Make(string name, GameObject parent)
    {
        // The new object's transform is a RectTransform, because GameObject's constructor attaches
        // one.
        GameObject obj = new GameObject(name);
        // Passing false keeps localPosition at zero under the parent; a null parent leaves the
        // object at the root.
        obj.transform.SetParent(parent?.transform, false);
        // Only objects made here enter Named; tiles made later by Instantiate do not, so Program
        // finds them through BasePanel instead.
        Named.Add(obj);
        return obj;
    }

    /// <summary>
    /// Only the name is set; the object carries no other data.
    /// </summary>
    static T Asset<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    /// <summary>
    /// An object named after its script (or name), with an Image, the script and a Button whose
    /// onClick calls onClick of the script, where one is given.
    /// </summary>
    static T Button<T>(GameObject parent, string name, Func<T, UnityAction> onClick) where T : MonoBehaviour, new()
    {
        // Without a given name the object takes the script's class name, so Button<ButtonPause> is
        // named ButtonPause, the name that press expects.
        GameObject obj = Make(name ?? typeof(T).Name, parent);
        obj.AddComponent<Image>();
        T script = obj.AddComponent<T>();
        // The Button is added after the script, and Program's press finds it with
        // GetComponent<Button>.
        UnityEngine.UI.Button button = obj.AddComponent<UnityEngine.UI.Button>();
        if (onClick != null)
        {
            // onClick is called once, here, which binds the listener to this script.
            button.onClick.AddListener(onClick(script));
        }
        return script;
    }
}
