/*
 * Reaches the Android app through Unity's Java bridge to read the installed version name. Each
 * getter builds on the one before: the current activity from UnityPlayer, then its package manager
 * and package name, then the package info and its versionName field. Every step throws
 * NullReferenceException when the Java side returns null, so the chain stops there and does not
 * pass null on.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public class AndroidApiService
    {
        public AndroidApiService()
        {
        }

        public static AndroidJavaObject GetActivity()
        {
            // Reads the static currentActivity field of Unity's Android player class; nothing is
            // cached, so every getter call fetches it again.
            var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            if (activity == null)
            {
                throw new NullReferenceException("Android activity cannot be null.");
            }
            
            return activity;
        }

        public static AndroidJavaObject GetPackageManager()
        {
            var activity = GetActivity();
            var packageManager = activity.Call<AndroidJavaObject>("getPackageManager");

            if (packageManager == null)
            {
                throw new NullReferenceException("Package manager cannot be null.");
            }
            
            return packageManager;
        }

        public static string GetPackageName()
        {
            var activity = GetActivity();
            var packageName = activity.Call<string>("getPackageName");

            if (packageName == null)
            {
                throw new NullReferenceException("Package name cannot be null.");
            }
            
            return packageName;
        }

        public static AndroidJavaObject GetPackageInfo()
        {
            var packageManager = GetPackageManager();
            var packageName = GetPackageName();
            // Flags 0 asks for basic package info only. This method reaches the activity twice,
            // once through each helper.
            var packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, 0);

            if (packageInfo == null)
            {
                throw new NullReferenceException("Package Info cannot be null.");
            }
            
            return packageInfo;
        }

        public static string GetVersionName()
        {
            var packageInfo = GetPackageInfo();
            var versionName = packageInfo.Get<string>("versionName");

            if (versionName == null)
            {
                throw new NullReferenceException("Version Name cannot be null.");
            }
            
            return versionName;
        }

    }
}
