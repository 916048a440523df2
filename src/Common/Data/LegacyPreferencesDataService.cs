/*
 * Reads and writes single string and boolean values in the Android SharedPreferences file named by
 * PreferencesKey, through Unity's Java bridge to the running activity. Each setter opens a new
 * editor, puts one value and commits it. Each getter reads with a default, an empty string or
 * false, for a missing key.
 */
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Data
{
    public static class LegacyPreferencesDataService
    {
        private const string PreferencesKey = "RuneKeeper.Preferences";

        public static void SetString(string key, string value)
        {
            var editor = GetEditor();
            editor.Call("putString", key, value);
            // commit writes the change synchronously before returning.
            editor.Call("commit");
        }

        public static string GetString(string key)
        {
            var preferences = GetPreferences();
            // A missing key returns the empty-string default.
            var result = preferences.Call<string>("getString", key, string.Empty);
            return result;
        }

        public static void SetBool(string key, bool value)
        {
            var editor = GetEditor();
            editor.Call("putBoolean", key, value);
            editor.Call("commit");
        }

        public static bool GetBool(string key)
        {
            var preferences = GetPreferences();
            // Read back with getBoolean, as SetBool stores it; a missing key gives false.
            var result = preferences.Call<bool>("getBoolean", key, false);
            return result;
        }

        private static AndroidJavaObject GetPreferences()
        {
            // UnityPlayer's static currentActivity field holds the running Android activity.
            var player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var activity = player.GetStatic<AndroidJavaObject>("currentActivity");
            if (activity == null)
            {
                return null;
            }
            // Mode 0 is Android's private mode, so only this app can read the file.
            var preferences = activity.Call<AndroidJavaObject>("getSharedPreferences", PreferencesKey, 0);
            return preferences;
        }

        private static AndroidJavaObject GetEditor()
        {
            LoggerService.Log("GetEditor");
            var preferences = GetPreferences();
            // Each call gets a fresh editor, so each value is committed on its own.
            var editor = preferences.Call<AndroidJavaObject>("edit");
            return editor;
        }
    }
}
