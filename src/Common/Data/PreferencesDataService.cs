using UnityEngine;

namespace Assets.Scripts.Common.Data
{
    /// <summary>
    /// The game's store over PlayerPrefs; bools are kept as "True"/"False" strings like
    /// PlayerDataService keeps them, and a missing key reads false or 0.
    /// </summary>
    public static class PreferencesDataService
    {
        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetString(key, value.ToString());
        }

        public static bool GetBool(string key)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return false;
            }

            var value = bool.Parse(PlayerPrefs.GetString(key));
            return value;
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static int GetInt(string key)
        {
            return PlayerPrefs.GetInt(key);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }
    }
}
