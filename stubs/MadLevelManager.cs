// Stand-in for the MadLevelManager level-select package; the profile is kept in PlayerPrefs.
using UnityEngine;

namespace MadLevelManager
{
    public class MadLevelIcon : MonoBehaviour
    {
        public int levelIndex;
    }

    public static class MadLevel
    {
        public static string currentLevelName;
    }

    public static class MadLevelProfile
    {
        public static void SetCompleted(string levelName, bool completed) { SetLevelBoolean(levelName, "completed", completed); }
        public static bool GetLevelBoolean(string levelName, string property) => PlayerPrefs.GetInt(levelName + "_" + property, 0) == 1;
        public static void SetLevelBoolean(string levelName, string property, bool value) { PlayerPrefs.SetInt(levelName + "_" + property, value ? 1 : 0); }
    }
}
