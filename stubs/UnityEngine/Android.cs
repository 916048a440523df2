// Stand-in for Unity's Android JNI classes and the Android device behind them: the current
// activity reports the app's package name and version name, which the Player sets, and gives
// SharedPreferences kept as small text files beside PlayerPrefs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class AndroidDevice
    {
        public static string PackageName = "com.example.app";
        public static string VersionName = "1.0";

        private static readonly Dictionary<string, KeyValueFile> Preferences = new Dictionary<string, KeyValueFile>();

        internal static readonly AndroidJavaObject Activity = new AndroidJavaObject((method, args) =>
        {
            switch (method)
            {
                case "getPackageName":
                    return PackageName;
                case "getPackageManager":
                    return new AndroidJavaObject((m, a) => m == "getPackageInfo" && (string) a[0] == PackageName
                        ? new AndroidJavaObject(null, field => field == "versionName" ? VersionName : null)
                        : throw new NotSupportedException(m));
                case "getSharedPreferences":
                    return SharedPreferences((string) args[0]);
                default:
                    // An unknown method throws NotSupportedException in this stub, unlike Unity,
                    // which raises AndroidJavaException.
                    throw new NotSupportedException(method);
            }
        });

        private static AndroidJavaObject SharedPreferences(string name)
        {
            if (!Preferences.TryGetValue(name, out var file))
            {
                file = Preferences[name] = new KeyValueFile("SharedPreferences." + name);
            }
            var editor = new AndroidJavaObject((method, args) =>
            {
                // Only commit and put methods are modeled. Any other editor method, such as remove
                // or clear, is handled as a put in this stub, unlike an Android editor.
                if (method == "commit")
                {
                    file.Save();
                    return true;
                }
                // Each value keeps the type it was put with, as "boolean:true" or "string:text".
                file.Values[(string) args[0]] = TypeName(method) + ":" + (args[1] is bool flag ? (flag ? "true" : "false") : args[1]);
                return null;
            });
            return new AndroidJavaObject((method, args) => method == "edit" ? editor : Read(file, method, (string) args[0], args[1]));
        }

        /// <summary>putString and getString give "string", putBoolean and getBoolean "boolean".</summary>
        private static string TypeName(string method) => method.Substring(3).ToLowerInvariant();

        /// <summary>As on the device, a value read as another type than it was put with throws.</summary>
        private static object Read(KeyValueFile file, string method, string key, object fallback)
        {
            if (!file.Values.TryGetValue(key, out var value))
            {
                return fallback;
            }
            var type = TypeName(method);
            if (!value.StartsWith(type + ":"))
            {
                throw new InvalidCastException("java.lang.ClassCastException: " + value.Split(':')[0] + " read as " + type);
            }
            var text = value.Substring(type.Length + 1);
            return type == "boolean" ? bool.Parse(text) : (object) text;
        }
    }

    public class AndroidJavaObject
    {
        private readonly Func<string, object[], object> call;
        private readonly Func<string, object> get;

        internal AndroidJavaObject(Func<string, object[], object> call, Func<string, object> get = null)
        {
            this.call = call;
            this.get = get;
        }

        public void Call(string methodName, params object[] args) => call(methodName, args);

        public T Call<T>(string methodName, params object[] args) => (T) call(methodName, args);

        public T Get<T>(string fieldName) => (T) get(fieldName);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaClass(string className) : base((method, args) => throw new NotSupportedException(method))
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            // In this stub, any static field other than UnityPlayer.currentActivity gives the
            // default value instead of being read from Java as Unity does.
            return className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? (T) (object) AndroidDevice.Activity : default(T);
        }
    }
}
