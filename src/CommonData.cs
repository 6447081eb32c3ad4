/*
 * Shared game state kept in static fields, plus the serializable record shapes that the save code
 * writes with JsonUtility.
 */
using System.Collections.Generic;
using System.Drawing;
using UnityEngine;

public class CommonData : MonoBehaviour
{
    /// <summary>
    /// One finished game. CompleteLog stores each as a JSON line and ranks them by the zero-padded
    /// mm:ss ElapsedTime string, then by CompStep.
    /// </summary>
    [System.Serializable]
    public class CompleteRecord
    {
        public int PanelSize;
        public int PanelLayout;
        public string CompDate;
        public int CompStep;
        public string ElapsedTime;
    }

    // ユーザーデータ（変更される事があるやつ
    [System.Serializable]
    public class UserEnvData
    {
        /// <summary>
        /// These field initializers are the defaults: DataManager copies them at startup and uses
        /// them to replace out-of-range saved values.
        /// </summary>
        public int PanelSize = 4;
        public int PanelLayout = 0;
        public int PanelColor = 0;
        public bool IsDarkMode = false;
        public int SoundLevel = 2;
    }

    public static bool IsSoundStop;
    public static int IsMoveId;
    public static int SoundLevel = 2; // 0:off, 1:SE only, 2:SE+BGM
    public static bool IsMoveLock = false; // 駒一同時操作を防止
    public static List<PanelStepRec> PanelStepLog = new List<PanelStepRec>();
    public static bool IsDispUI = false;
    public class PanelStepRec
    {
        public Point point;  
        public Point direction;
        public int count;
    }
    public static class MoveLock
    {
        public static int id;
        public static bool IsLock;
    }
}
