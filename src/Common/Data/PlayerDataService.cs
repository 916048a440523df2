/*
 * Stores player progress and settings in Unity PlayerPrefs as strings. These are per-level
 * completed and perfect flags keyed by prefix plus level id, a Google Play flag and a user code.
 * Getters return false or an empty string when a key is absent.
 */
using System.Text;
using UnityEngine;

namespace Assets.Scripts.Common.Data
{
    public static class PlayerDataService
    {
        private const string LevelCompletePrefix = "Complete_";
        private const string LevelPerfectPrefix = "Perfect_";
        private const string GooglePlay = "GooglePlay";
        private const string UserCode = "UserCode";

        public static void SetGooglePlay(bool value)
        {
            // string.Format("{0}", X) yields X unchanged, so the key is the constant itself.
            var key = string.Format("{0}", GooglePlay);
            // bool.ToString writes "True" or "False", which bool.Parse in GetGooglePlay reads
            // back; a value stored in any other form makes that parse throw FormatException.
            PlayerPrefs.SetString(key, value.ToString());
        }

        public static string GetUserCode()
        {
            var key = string.Format("{0}", UserCode);

            if (!PlayerPrefs.HasKey(key))
            {
                return string.Empty;
            }
            
            var id = PlayerPrefs.GetString(key);
            return id;
        }

        public static void SetUserCode(string id)
        {
            var key = string.Format("{0}", UserCode);
            PlayerPrefs.SetString(key, id);
        }

        public static bool GetGooglePlay()
        {
            var key = string.Format("{0}", GooglePlay);

            if (!PlayerPrefs.HasKey(key))
            {
                return false;
            }
            
            var value = bool.Parse(PlayerPrefs.GetString(key));
            return value;
        }

        /// <summary>
        /// Only ever writes True; the only method in this class that clears the mark is
        /// DeletePlayerPrefs.
        /// </summary>
        public static void SetCompleteLevel(string id)
        {
            // Key example: id "abc" gives Complete_abc, so the same id under Perfect_ is a
            // separate key.
            var key = string.Format("{0}{1}", LevelCompletePrefix, id);
            PlayerPrefs.SetString(key, "True");
        }

        public static bool GetCompleteLevel(string id)
        {
            var key = string.Format("{0}{1}", LevelCompletePrefix, id);

            if (!PlayerPrefs.HasKey(key))
            {
                return false;
            }
            
            var passed = bool.Parse(PlayerPrefs.GetString(key));
            return passed;
        }

        public static void SetPerfectLevel(string id)
        {
            var key = string.Format("{0}{1}", LevelPerfectPrefix, id);
            PlayerPrefs.SetString(key, "True");
        }

        public static bool GetPerfectLevel(string id)
        {
            var key = string.Format("{0}{1}", LevelPerfectPrefix, id);

            if (!PlayerPrefs.HasKey(key))
            {
                return false;
            }
            
            var passed = bool.Parse(PlayerPrefs.GetString(key));
            return passed;
        }

        /// <summary>
        /// Removes every PlayerPrefs key, including the user code, so ClientIdentityService creates
        /// a new code on its next call.
        /// </summary>
        public static void DeletePlayerPrefs()
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
