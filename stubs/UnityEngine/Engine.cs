// Stand-in for Unity's player loop, run by the Player: the current scene, the frames with their
// magic methods and coroutines, end-of-frame destroys and scene loads, and the typed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<string> gui = new List<string>();
        internal static string sceneToLoad;
        private static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static List<string> lastGui = new List<string>();

        /// <summary>Builders of the scenes that Application.LoadLevel can name.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>Where everything the engine reports goes.</summary>
        public static Action<string> Print = Console.WriteLine;

        public static bool QuitRequested { get; internal set; }

        public static void LoadScene(string name)
        {
            foreach (var o in objects.ToList())
            {
                Remove(o);
            }
            coroutines.Clear();
            Print("scene: " + name);
            // A name missing from Scenes throws KeyNotFoundException in this stub, unlike Unity,
            // which logs an error and loads nothing.
            Scenes[name]();
        }

        public static void Frame()
        {
            WWW.Poll();
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && !b.destroyed))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => !b.destroyed))
            {
                Call(behaviour, "Update");
            }
            foreach (var pair in coroutines.ToList())
            {
                // Only an unfinished WWW holds a coroutine back. Any other yielded value, such as
                // WaitForSeconds, resumes it on the next frame, unlike Unity.
                if (pair.Value.Current is WWW www && !www.isDone && !pair.Key.destroyed)
                {
                    continue;
                }
                if (pair.Key.destroyed || !Step(pair.Value))
                {
                    coroutines.Remove(pair);
                }
            }
            gui.Clear();
            // OnGUI runs once per frame in this stub, while Unity calls it once for each GUI
            // event, for example layout and repaint.
            foreach (var behaviour in behaviours.Where(b => !b.destroyed))
            {
                Call(behaviour, "OnGUI");
            }
            lastGui = gui.ToList();
            while (destroyQueue.Count > 0)
            {
                var queue = destroyQueue.ToList();
                destroyQueue.Clear();
                foreach (var target in queue)
                {
                    if (target is GameObject gameObject)
                    {
                        Remove(gameObject);
                    }
                    else if (target is Component component && !component.destroyed)
                    {
                        Disable(component);
                        component.gameObject.components.Remove(component);
                    }
                }
            }
            Input.down = Input.up = Input.escape = false;
            if (sceneToLoad != null)
            {
                var scene = sceneToLoad;
                sceneToLoad = null;
                LoadScene(scene);
            }
        }

        /// <summary>Presses the touch at a world point.</summary>
        public static void Press(float x, float y)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(x, y);
            Input.down = true;
        }

        /// <summary>Releases the touch at a world point.</summary>
        public static void Release(float x, float y)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(x, y);
            Input.up = true;
        }

        /// <summary>The Escape (Android back) key, down in the next frame.</summary>
        public static void Back()
        {
            Input.escape = true;
        }

        /// <summary>What a person would see: each object and the GUI text of the last frame.</summary>
        public static string Show()
        {
            var text = new StringBuilder();
            foreach (var o in objects)
            {
                var p = o.transform.position;
                text.AppendFormat(CultureInfo.InvariantCulture, "{0} \"{1}\" tag {2} at ({3:0.00}, {4:0.00})", o.prefab ?? "-", o.name, o.tag, p.x, p.y);
                var scale = o.transform.localScale;
                if (scale != Vector3.one)
                {
                    text.AppendFormat(CultureInfo.InvariantCulture, " scale {0:0.00}", scale.x);
                }
                var angle = o.transform.eulerAngles.z % 360f;
                if (Math.Abs(angle) > 0.01f)
                {
                    text.AppendFormat(CultureInfo.InvariantCulture, " rotated {0:0.0}", angle);
                }
                text.AppendLine();
            }
            foreach (var area in lastGui)
            {
                text.AppendLine("gui: " + area.TrimEnd().Replace("\n", " | "));
            }
            return text.ToString();
        }

        internal static void Awaken(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                Call(behaviour, "Awake");
                Call(behaviour, "OnEnable");
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (Step(routine))
            {
                coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
            }
        }

        private static bool Step(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception exception)
            {
                Report(exception);
                return false;
            }
        }

        private static void Remove(GameObject gameObject)
        {
            if (gameObject.destroyed)
            {
                return;
            }
            foreach (var component in gameObject.components.ToList())
            {
                Disable(component);
            }
            gameObject.destroyed = true;
            objects.Remove(gameObject);
        }

        /// <summary>
        /// Only OnDisable is called, never OnDestroy, unlike Unity, which calls OnDestroy when a
        /// component or its object is destroyed or its scene unloads.
        /// </summary>
        private static void Disable(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                Call(behaviour, "OnDisable");
            }
            component.destroyed = true;
        }

        private static void Call(MonoBehaviour behaviour, string name)
        {
            var type = behaviour.GetType();
            var key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out var method))
            {
                method = methods[key] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            }
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException exception)
            {
                Report(exception.InnerException);
            }
        }

        /// <summary>A script's exception is reported and the frame goes on, as in Unity.</summary>
        internal static void Report(Exception exception)
        {
            Print("exception: " + exception.GetType().Name + ": " + exception.Message);
        }
    }

    public static class Input
    {
        internal static bool down;
        internal static bool up;
        internal static bool escape;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only the left button (0) is ever reported pressed in this stub.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>Sixty frames a second.</summary>
    public static class Time
    {
        /// <summary>
        /// The value is fixed here, unlike Unity, where it is the measured time of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;

        public static float smoothDeltaTime => 1f / 60f;
    }

    /// <summary>A 720x1280 portrait phone screen.</summary>
    public static class Screen
    {
        public static int width => 720;

        public static int height => 1280;
    }

    public enum LogType
    {
        Log
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static event LogCallback logMessageReceivedThreaded;

        /// <summary>Replaces the whole scene at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.sceneToLoad = name;
        }

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Engine.Print("url: " + url);
        }

        internal static void Report(string message, string stackTrace)
        {
            foreach (var callback in new[] { logMessageReceived, logMessageReceivedThreaded }.Where(c => c != null).SelectMany(c => c.GetInvocationList()).Cast<LogCallback>())
            {
                try
                {
                    callback(message, stackTrace, LogType.Log);
                }
                catch (Exception exception)
                {
                    Engine.Report(exception);
                }
            }
        }
    }

    public static class Debug
    {
        [ThreadStatic]
        private static bool inCallback;

        /// <summary>Prints the message and hands it to the log callbacks, but not again for what they log.</summary>
        public static void Log(object message)
        {
            var text = message == null ? "Null" : message.ToString();
            Engine.Print("log: " + text);
            if (inCallback)
            {
                return;
            }
            inCallback = true;
            try
            {
                // The trace holds at most two "Type:Method()" frames outside UnityEngine, unlike
                // Unity's full trace with arguments and file positions.
                var frames = new System.Diagnostics.StackTrace(1).GetFrames()
                    .Select(f => f.GetMethod())
                    .Where(m => m?.DeclaringType != null && m.DeclaringType.Namespace != "UnityEngine")
                    .Take(2)
                    .Select(m => m.DeclaringType.Name + ":" + m.Name + "()");
                Application.Report(text, string.Join("\n", frames));
            }
            finally
            {
                inCallback = false;
            }
        }
    }

    public static class GUI
    {
        public static GUISkin skin { get; } = new GUISkin();

        /// <summary>Nothing is drawn; the text is kept for Engine.Show.</summary>
        public static string TextArea(Rect position, string text)
        {
            // No keyboard edits the text here, so it always comes back unchanged, unlike Unity's
            // TextArea.
            Engine.gui.Add(text);
            return text;
        }
    }

    public class GUISkin
    {
        public GUIStyle textArea { get; } = new GUIStyle();
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
    }
}
