/*
 * Keeps every finished game's record in memory, shows the five best for one board size and layout,
 * and saves the whole list to PlayerPrefs as one JSON object per line. LoggingComplete creates the
 * newest record, refreshes the top-five text and saves. DispRankin then uses that same record
 * object to tell whether it placed. The text fields are copied into statics in Start, so the
 * display calls need Start to have run first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class CompleteLog : MonoBehaviour
{
    static string keyName = "PlayerData";
    static List<CommonData.CompleteRecord> CompleteRecords = new List<CommonData.CompleteRecord>();
    /// <summary>
    /// Records shown in the current top-five list, rebuilt on every DispLogData call.
    /// </summary>
    static List<CommonData.CompleteRecord> tmpBestLog = new List<CommonData.CompleteRecord>();
    /// <summary>
    /// The most recent record; DispRankin finds it by reference in tmpBestLog.
    /// </summary>
    static CommonData.CompleteRecord recordLast = new CommonData.CompleteRecord();
    public TextMeshProUGUI RankinText;
    public TextMeshProUGUI RecordText;
    public Image ImageBest;
    static TextMeshProUGUI rankinText;
    static TextMeshProUGUI recordText;
    static Image imageBest;
    void Start()
    {
        rankinText = RankinText;
        recordText = RecordText;
        imageBest = ImageBest;
    }
    internal static void LoggingComplete(int panelsize, int panellayout, float elapsed, int step)
    {
        recordLast = new CommonData.CompleteRecord()
        {
            PanelSize = panelsize,
            PanelLayout = panellayout,
            CompDate = System.DateTime.Today.ToString("yyyy.MM.dd"),
            ElapsedTime = GetStringElapsedTime(elapsed),
            CompStep = step
        };

        CompleteRecords.Add(recordLast);
        DispLogData(panelsize, panellayout);
        SaveData();
    }
    internal static void DispLogData(int panelsize, int panellayout)
    {
        // 上位5件を取り出して表示する
        var list = CompleteRecords.Where(x => x.PanelSize == panelsize).Where(x => x.PanelLayout == panellayout).OrderBy(x => x.ElapsedTime).ThenBy(x => x.CompStep).Take(5).ToList();
        tmpBestLog.Clear();
        StringBuilder recordLog = new StringBuilder();
        int i = 0;
        foreach (var rec in list)
        {
            i++;
            // Each line reads rank, time, steps right-aligned to four characters, then date,
            // separated by two spaces.
            recordLog.AppendLine("" + i + "  " + rec.ElapsedTime + "  " + rec.CompStep.ToString().PadLeft(4) + "  " + rec.CompDate);
            tmpBestLog.Add(rec);
        }

        // 当該パネルのLogを削除
        foreach (var rec in list)
        {
            // The shown records are removed and then appended again from tmpBestLog, so they move
            // to the end of the list.
            CompleteRecords.Remove(rec);
        }
        CompleteRecords.AddRange(tmpBestLog);

        recordText.text = recordLog.ToString();
    }
    /// <summary>
    /// ベスト記録超えを表示する
    /// </summary>
    internal static void DispRankin(bool IsDisp)
    {
        int index = tmpBestLog.IndexOf(recordLast);
        // IndexOf compares references, so only the exact object just logged matches; index 0 shows
        // "Best 1 !!".
        if (index >= 0 & IsDisp)
        {
            rankinText.text = "Best " + (index + 1) + " !!";
            Color32 orgColor = imageBest.color;
            // The badge image is shown or hidden by setting alpha to 255 or 0 while keeping its
            // RGB.
            imageBest.color = new Color32(orgColor.r, orgColor.g, orgColor.b, 255);
        }
        else
        {
            rankinText.text = string.Empty;
            Color32 orgColor = imageBest.color;
            imageBest.color = new Color32(orgColor.r, orgColor.g, orgColor.b, 0);
        }
    }
    /// <summary>
    /// 指定したパネルの記録を削除
    /// </summary>
    internal static void DeleteLog(int panelsize, int panellayout)
    {
        // Gathers only this board's records into tmpBestLog, which may still hold the list last
        // shown for another board; DispLogData refills it when it refreshes the now empty list.
        tmpBestLog.Clear();
        tmpBestLog.AddRange(CompleteRecords.Where(x => x.PanelSize == panelsize).Where(x => x.PanelLayout == panellayout));
        // 当該パネルのLogを削除
        foreach (var rec in tmpBestLog)
        {
            CompleteRecords.Remove(rec);
        }
        SaveData();
        // 表示を更新
        DispLogData(panelsize, panellayout);
    }
    // セーブ処理
    internal static void SaveData()
    {
        // Writes all records, not just one board's, as newline-separated JSON under one key,
        // replacing the previous value.
        StringBuilder sb = new StringBuilder();
        foreach (var data in CompleteRecords)
        {
            string json = JsonUtility.ToJson(data);
            sb.AppendLine(json);
        }
        PlayerPrefs.SetString(keyName, sb.ToString());
        PlayerPrefs.Save();
    }

    // ロード処理
    internal static void LoadData()
    {
        if (PlayerPrefs.HasKey(keyName))
        {
            using (var sr = new StringReader(PlayerPrefs.GetString(keyName)))
            {
                string line = null;
                // Each line becomes one record appended to the in-memory list, so loading again
                // adds the saved records a second time.
                while ((line = sr.ReadLine()) != null)
                {
                    CommonData.CompleteRecord rec = JsonUtility.FromJson<CommonData.CompleteRecord>(line);
                    CompleteRecords.Add(rec);
                }
            }
        }
    }
    internal static string GetStringElapsedTime(float elapsedTime)
    {
        // Whole minutes and seconds, truncated: 125.7 s gives 2 and 5, shown as "02:05".
        var mm = (int)(elapsedTime / 60);
        var ss = (int)(elapsedTime % 60);
        return mm.ToString("00") + ":" + ss.ToString("00");
    }
}
