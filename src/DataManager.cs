/*
 * Restores the player's settings at startup and writes them back on quit, using one JSON string in
 * PlayerPrefs. Awake resets a static UserEnvData to the class defaults, overlays any saved values
 * and repairs out-of-range ones. It then pushes them into the static fields that GameManager,
 * ColorManager, ButtonDark and CommonData read. On quit the same fields are read back from those
 * statics, so whatever they hold at exit is what the next launch starts with.
 */
using System.IO;
using System.Text;
using UnityEngine;
public class DataManager : MonoBehaviour
{
    static CommonData.UserEnvData userEnvData = new CommonData.UserEnvData();
    static string keyName = "UserEnvData";
    /// <summary>
    /// Runs in Awake so the settings are in place before the Start methods of components in the
    /// scene, such as SoundManager applying CommonData.SoundLevel.
    /// </summary>
    void Awake()
    {
        SetDefaultData();
        LoadData();
        SetData();
    }
    void Start()
    {
    }

    void Update()
    {
    }
    void SetDefaultData()
    {
        // 既定値の設定
        var def = new CommonData.UserEnvData();
        userEnvData.PanelSize = def.PanelSize;
        userEnvData.PanelLayout = def.PanelLayout;
        userEnvData.PanelColor = def.PanelColor;
        userEnvData.IsDarkMode = def.IsDarkMode;
        userEnvData.SoundLevel = def.SoundLevel;
    }
    /// <summary>
    /// ユーザーデータを保存
    /// </summary>
    void OnApplicationQuit()
    {
        SaveData(new CommonData.UserEnvData()
        {
            PanelSize = GameManager.panelSize,
            PanelLayout = GameManager.panelLayout,
            PanelColor = ColorManager.pColorId,
            IsDarkMode = ButtonDark.IsDark,
            SoundLevel = CommonData.SoundLevel,
        });
    }
    /// <summary>
    /// ユーザーデータをセット
    /// </summary>
    void SetData()
    {
        GameManager.panelSize = userEnvData.PanelSize;
        GameManager.panelLayout = userEnvData.PanelLayout;
        ColorManager.pColorId = userEnvData.PanelColor;
        ButtonDark.IsDark = userEnvData.IsDarkMode;
        CommonData.SoundLevel = userEnvData.SoundLevel;
    }
    /// <summary>
    /// ユーザーデータをセーブ
    /// </summary>
    internal static void SaveData(CommonData.UserEnvData userEnvData)
    {
        // Stores the settings as a single JSON line under the UserEnvData key and writes
        // PlayerPrefs out immediately.
        StringBuilder sb = new StringBuilder();
        string json = JsonUtility.ToJson(userEnvData);
        sb.AppendLine(json);
        PlayerPrefs.SetString(keyName, sb.ToString());
        PlayerPrefs.Save();
    }
    /// <summary>
    /// ユーザーデータをロード
    /// </summary>
    void LoadData()
    {
        // Without a saved key the defaults stand and no validation is needed.
        if (PlayerPrefs.HasKey(keyName))
        {
            using (var sr = new StringReader(PlayerPrefs.GetString(keyName)))
            {
                string line = null;
                while ((line = sr.ReadLine()) != null)
                {
                    // Each line overwrites every field, so if several lines were stored the last
                    // one wins.
                    CommonData.UserEnvData data = JsonUtility.FromJson<CommonData.UserEnvData>(line);
                    userEnvData.PanelSize = data.PanelSize;
                    userEnvData.PanelLayout = data.PanelLayout;
                    userEnvData.PanelColor = data.PanelColor;
                    userEnvData.IsDarkMode = data.IsDarkMode;
                    userEnvData.SoundLevel = data.SoundLevel;
                }
            }
            // パネルサイズをチェック
            CheckData();
        }
    }
    /// <summary>
    /// パネルパラメータの妥当性チェック
    /// </summary>
    void CheckData()
    {
        CommonData.UserEnvData def = new CommonData.UserEnvData();
        // A board size outside 3 to 8, for example 9, falls back to the default 4.
        if (userEnvData.PanelSize < 3 | 8 < userEnvData.PanelSize) userEnvData.PanelSize = def.PanelSize;
        // Layout, colour and sound values above their highest index (5, 5 and 2) fall back to 0, 0
        // and 2.
        if (5 < userEnvData.PanelLayout) userEnvData.PanelLayout = def.PanelLayout;
        if (5 < userEnvData.PanelColor) userEnvData.PanelColor = def.PanelColor;
        if (2 < userEnvData.SoundLevel) userEnvData.SoundLevel = def.SoundLevel;
    }
}
