// Stand-in for Unity's PlayerPrefs, Resources, TextAsset and WWW. PlayerPrefs (and the device's
// SharedPreferences) live in small "key=value" text files in the folder that GAME_DATA_DIR names;
// Resources are the files of the Resources folder beside the program; WWW makes a real HTTP POST.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>A small persistent "key=value" file.</summary>
    internal class KeyValueFile
    {
        private readonly string path;

        public KeyValueFile(string name)
        {
            var folder = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "block-puzzle");
            }
            path = Path.Combine(folder, name + ".txt");
            if (File.Exists(path))
            {
                foreach (var line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                {
                    Values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
            }
        }

        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class PlayerPrefs
    {
        private static KeyValueFile file;

        private static KeyValueFile File => file ?? (file = new KeyValueFile("PlayerPrefs"));

        public static bool HasKey(string key) => File.Values.ContainsKey(key);

        public static string GetString(string key) => File.Values.TryGetValue(key, out var value) ? value : string.Empty;

        /// <summary>
        /// Each set rewrites the whole file at once, as does DeleteAll; Unity's PlayerPrefs keep
        /// changes in memory and write them to disk only on PlayerPrefs.Save or when the
        /// application quits, and this stub has no Save.
        /// </summary>
        public static void SetString(string key, string value)
        {
            File.Values[key] = value;
            File.Save();
        }

        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;

        public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            File.Values.Clear();
            File.Save();
        }
    }

    public class TextAsset : Object
    {
        internal TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    /// <summary>
    /// Loads from the Resources folder beside the program, paths case-insensitive and without
    /// extension: a .txt file is a TextAsset, a .prefab file a GameObject template. A prefab file
    /// has a line "sprite WIDTH HEIGHT" for its blank placeholder sprite and a line
    /// "component TYPE Field=Value ..." for each component.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private static Dictionary<string, string> files;

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (files == null)
            {
                var root = Path.Combine(AppContext.BaseDirectory, "Resources");
                files = Directory.GetFiles(root, "*", SearchOption.AllDirectories)
                    .ToDictionary(f => Key(Path.ChangeExtension(Path.GetRelativePath(root, f), null)));
            }
            var key = Key(path);
            if (!files.TryGetValue(key, out var file))
            {
                return null;
            }
            if (!assets.TryGetValue(key, out var asset))
            {
                asset = assets[key] = file.EndsWith(".prefab") ? ReadPrefab(key, file) : new TextAsset(System.IO.File.ReadAllText(file));
            }
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        private static string Key(string path) => path.Replace('\\', '/').ToLowerInvariant();

        private static GameObject ReadPrefab(string key, string file)
        {
            var prefab = new GameObject(Path.GetFileNameWithoutExtension(file), false) { prefab = key };
            foreach (var words in System.IO.File.ReadAllLines(file).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 0))
            {
                if (words[0] == "sprite")
                {
                    prefab.Attach(new Renderer { spriteSize = new Vector3(Number(words[1]), Number(words[2])) });
                    continue;
                }
                // A component is the engine's own or one of the game's scripts.
                var type = new[] { typeof(Component).Assembly, Assembly.Load("Assembly-CSharp") }
                    .SelectMany(a => a.GetTypes())
                    .First(t => t.Name == words[1] && typeof(Component).IsAssignableFrom(t));
                var component = prefab.Attach((Component) Activator.CreateInstance(type));
                foreach (var pair in words.Skip(2).Select(w => w.Split('=')))
                {
                    var field = type.GetField(pair[0], BindingFlags.Instance | BindingFlags.Public);
                    field.SetValue(component, field.FieldType.IsEnum
                        ? Enum.Parse(field.FieldType, pair[1])
                        : Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
                }
            }
            return prefab;
        }

        private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>A real HTTP POST; isDone turns true at the start of a frame after it has ended.</summary>
    public class WWW : IDisposable
    {
        /// <summary>
        /// A request here gives up after ten seconds and then reports "timed out"; Unity's WWW sets
        /// no timeout of its own.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private static readonly List<WWW> Pending = new List<WWW>();
        private readonly string url;
        private readonly string body;
        private readonly Task<HttpResponseMessage> response;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            body = System.Text.Encoding.UTF8.GetString(postData);
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
            foreach (var header in headers)
            {
                if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                {
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            response = Client.SendAsync(request);
            Pending.Add(this);
        }

        public bool isDone { get; private set; }

        public string error { get; private set; }

        public void Dispose()
        {
            if (response.IsCompletedSuccessfully)
            {
                response.Result.Dispose();
            }
        }

        internal static void Poll()
        {
            foreach (var www in Pending.Where(w => w.response.IsCompleted).ToList())
            {
                Pending.Remove(www);
                if (www.response.IsCompletedSuccessfully)
                {
                    var status = www.response.Result;
                    www.error = status.IsSuccessStatusCode ? null : (int) status.StatusCode + " " + status.ReasonPhrase;
                }
                else
                {
                    www.error = www.response.Exception?.GetBaseException().Message ?? "timed out";
                }
                www.isDone = true;
                Engine.Print("http: POST " + www.url + " " + www.body + " -> " + (www.error ?? "ok"));
            }
        }
    }
}
