// Stand-in for Unity's engine (not Unity itself): input set by the host each frame, saved
// preferences in a text file, the application, the screen, the log, the on-screen keyboard and
// calls into Java stand-ins by class name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public enum KeyCode { None, Escape, UpArrow, DownArrow }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        internal static bool down, held, up;
        internal static string tapName;
        internal static Vector3? tapPoint;
        internal static Vector2 delta;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        internal static GameObject TapTarget() { return tapName == null ? null : GameObject.Find(tapName); }

        /// <summary>
        /// In this stub every button name reads the same host flags, while Unity reads the input
        /// button with that name.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return down; }
        public static bool GetButton(string buttonName) { return held; }
        public static bool GetButtonUp(string buttonName) { return up; }
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonUp(int button) { return up; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKey(string name) { return Enum.TryParse(name, true, out KeyCode key) && GetKey(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// In this stub this is always the origin, unlike Unity, which reports the pointer's screen
        /// position.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Touch GetTouch(int index) { return new Touch { deltaPosition = delta }; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, KeyValuePair<char, string>> values = new Dictionary<string, KeyValuePair<char, string>>();
        static string path;

        /// <summary>Loads the file named by UNITY_PREFS (default ~/.config/game/playerprefs.txt).</summary>
        internal static void Load(string file)
        {
            path = file ?? Environment.GetEnvironmentVariable("UNITY_PREFS")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "game", "playerprefs.txt");
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 3) values[Unescape(parts[1])] = new KeyValuePair<char, string>(parts[0][0], Unescape(parts[2]));
            }
        }

        public static void Save()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(path, values.Select(p => p.Value.Key + "\t" + Escape(p.Key) + "\t" + Escape(p.Value.Value)));
        }

        internal static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

        internal static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
                }
                else b.Append(s[i]);
            }
            return b.ToString();
        }

        static string Get(string key, char kind)
        {
            return values.TryGetValue(key, out var v) && v.Key == kind ? v.Value : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key, 'i');
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v = Get(key, 'f');
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }

        public static void SetInt(string key, int value) { values[key] = new KeyValuePair<char, string>('i', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { values[key] = new KeyValuePair<char, string>('f', value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { values[key] = new KeyValuePair<char, string>('s', value); }
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>
        /// In this stub this is fixed at Android, whatever the machine it runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int loadedLevel { get; internal set; }

        /// <summary>Loads the scene with that build index at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }

        public static void OpenURL(string url) { Host.Print("open url: " + url); }

        public static void Quit() { Engine.quitRequested = true; }
    }

    public enum ScreenOrientation { Portrait, Landscape, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        public static int sleepTimeout;
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print("log: " + message); }
    }

    public enum TouchScreenKeyboardType { Default }

    public class TouchScreenKeyboard
    {
        internal static TouchScreenKeyboard open;

        public string text;
        public bool done;

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert)
        {
            open = new TouchScreenKeyboard { text = text ?? "" };
            return open;
        }
    }

    /// <summary>A Java object: a stand-in object of stubs/ reached by method name.</summary>
    public class AndroidJavaObject
    {
        internal readonly object target;
        internal readonly Type type;

        internal AndroidJavaObject(object target, Type type) { this.target = target; this.type = type; }

        public T Call<T>(string methodName, params object[] args) { return Invoke<T>(target, methodName, args); }

        internal T Invoke<T>(object instance, string methodName, object[] args)
        {
            object[] plain = args.Select(a => a is AndroidJavaObject j ? j.target : a).ToArray();
            MethodInfo method = type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == plain.Length);
            return Wrap<T>(method.Invoke(instance, plain));
        }

        internal static T Wrap<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(value, value.GetType());
            return (T)value;
        }
    }

    /// <summary>A Java class, registered by its Java name to a stand-in class of stubs/.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>
        {
            { "com.angels.lib.notifyservice.UNativeNotification", typeof(UNativeNotification) },
            { "com.unity3d.player.UnityPlayer", typeof(UnityPlayer) },
        };

        public AndroidJavaClass(string className) : base(null, classes[className]) { }

        public T CallStatic<T>(string methodName, params object[] args) { return Invoke<T>(null, methodName, args); }

        public T GetStatic<T>(string fieldName) { return Wrap<T>(type.GetField(fieldName).GetValue(null)); }
    }
}
