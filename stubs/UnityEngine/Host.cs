// Stand-in for the device that runs the game (not Unity): it starts a scene and turns typed
// commands into frames of input, and prints the screen. The console paces frames at 60 a second;
// tests call the same methods unpaced.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Drives the game from text commands. Each command sets tap, key or keyboard state in Input,
    /// runs frames through Engine.Frame, and then clears that state. Durations are converted from
    /// seconds times 60, rounded, with a minimum of one frame, so 0.5 gives 30 frames. A tap runs
    /// one frame down and one frame up, and a hold adds frames in between. OnMouseDown and
    /// OnMouseUp reach the named object only when it has a collider.
    /// </summary>
    public static class Host
    {
        internal static bool quit;
        static readonly Stopwatch clock = new Stopwatch();
        static int paced;

        public static TextWriter Out = Console.Out;
        public static bool Paced;
        public static readonly List<string> Errors = new List<string>();

        public static bool HasQuit { get { return quit; } }

        public static void Print(string line) { Out.WriteLine(line); }

        internal static void Error(string message)
        {
            Errors.Add(message);
            Console.Error.WriteLine("error: " + message);
        }

        /// <summary>Starts the app: loads the prefs (UNITY_PREFS unless a file is given) and the scene.</summary>
        public static void Start(int scene, string prefsFile = null)
        {
            quit = Engine.quitRequested = false;
            Errors.Clear();
            Time.time = 0;
            Random.Reset();
            PlayerPrefs.Load(prefsFile);
            Screen.orientation = ScreenOrientation.Portrait;
            Input.keys.Clear();
            TouchScreenKeyboard.open = null;
            Everyplay.Reset();
            StartApp.StartAppWrapper.Reset();
            VungleAndroid.Reset();
            Network.Reset();
            SceneManager.LoadScene(scene);
        }

        /// <summary>Reads commands, one a line, until the app quits; end of input quits.</summary>
        public static void Run(TextReader input)
        {
            string line;
            while (!quit && (line = input.ReadLine()) != null) Command(line);
            if (!quit) Command("quit");
        }

        public static void Command(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || quit) return;
            clock.Restart();
            paced = 0;
            string[] args = words.Skip(1).ToArray();
            switch (words[0])
            {
                case "tap": Touch(args, false); break;
                case "hold": Touch(args, true); break;
                case "drag": Press(null, null, new Vector2(Number(args[0]), Number(args[1])), Frames(Number(args[2]))); break;
                case "key": Key(args); break;
                case "type": Type(line.Trim().Length > 4 ? line.Trim().Substring(5) : ""); break;
                case "wait": for (int i = Frames(Number(args[0])); i > 0; i--) Step(); break;
                case "show": Show(string.Join(" ", args)); break;
                case "pause": Engine.Broadcast("OnApplicationPause", true); break;
                case "resume": Engine.Broadcast("OnApplicationPause", false); break;
                case "quit": Engine.Quit(); break;
                default: Print("unknown command: " + words[0]); break;
            }
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static int Frames(float seconds) { return Math.Max(1, (int)Math.Round(seconds * 60)); }

        static void Step()
        {
            if (quit) return;
            if (Paced)
            {
                paced++;
                int ahead = (int)(paced * 1000 / 60 - clock.ElapsedMilliseconds);
                if (ahead > 0) System.Threading.Thread.Sleep(ahead);
            }
            Engine.Frame();
        }

        // tap NAME [X Y Z] / hold NAME [X Y Z] S
        static void Touch(string[] args, bool hold)
        {
            int frames = 1;
            if (hold)
            {
                frames = Frames(Number(args.Last()));
                args = args.Take(args.Length - 1).ToArray();
            }
            Vector3? point = null;
            if (args.Length >= 4 && args.Skip(args.Length - 3).All(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
            {
                point = new Vector3(Number(args[args.Length - 3]), Number(args[args.Length - 2]), Number(args[args.Length - 1]));
                args = args.Take(args.Length - 3).ToArray();
            }
            Press(string.Join(" ", args), point, new Vector2(0, 0), frames);
        }

        // The touch goes down (OnMouseDown on the object it names), stays down, then goes up.
        static void Press(string name, Vector3? point, Vector2 delta, int heldFrames)
        {
            Input.tapName = name;
            Input.tapPoint = point;
            Input.delta = delta;
            Input.down = Input.held = true;
            GameObject target = Input.TapTarget();
            if (target != null && target.GetComponent<Collider>() == null) target = null;
            if (target) Engine.Send(target, "OnMouseDown", null);
            Step();
            Input.down = false;
            for (int i = 1; i < heldFrames; i++) Step();
            Input.held = false;
            Input.up = true;
            Input.delta = new Vector2(0, 0);
            if (target) Engine.Send(target, "OnMouseUp", null);
            Step();
            Input.up = false;
            Input.tapName = null;
            Input.tapPoint = null;
        }

        static void Key(string[] args)
        {
            var key = (KeyCode)Enum.Parse(typeof(KeyCode), args[0], true);
            Input.keys.Add(key);
            Input.keysDown.Add(key);
            for (int i = Frames(args.Length > 1 ? Number(args[1]) : 0); i > 0; i--)
            {
                Step();
                Input.keysDown.Clear();
            }
            Input.keys.Clear();
        }

        static void Type(string text)
        {
            TouchScreenKeyboard keyboard = TouchScreenKeyboard.open;
            if (keyboard != null)
            {
                keyboard.text = text;
                keyboard.done = true;
                TouchScreenKeyboard.open = null;
            }
            Step();
        }

        static void Show(string name)
        {
            if (name.Length > 0)
            {
                ShowObject(name);
                return;
            }
            Camera camera = Camera.main;
            Print("scene " + Application.loadedLevel + ", camera " + (camera == null ? "none" : camera.name) + ", " + Screen.orientation);
            foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
            {
                var text = o.GetComponent<TextMesh>();
                var renderer = o.GetComponent<Renderer>();
                if (text != null) Print(o.name + " \"" + text.text + "\"");
                else if (renderer != null && renderer.enabled) Print(o.name + Texture(renderer) + Alpha(renderer));
            }
        }

        static string Texture(Renderer r) { return r.material.mainTexture == null ? "" : " texture=" + r.material.mainTexture.name; }

        static string Alpha(Renderer r)
        {
            return r.material.color.a < 1 ? " alpha=" + r.material.color.a.ToString("0.##", CultureInfo.InvariantCulture) : "";
        }

        static void ShowObject(string name)
        {
            GameObject o = Engine.objects.FirstOrDefault(x => x.Matches(name));
            if (o == null)
            {
                Print(name + " not found");
                return;
            }
            string line = o.name + " active=" + o.activeInHierarchy.ToString().ToLowerInvariant() + " position=" + o.transform.position;
            var text = o.GetComponent<TextMesh>();
            if (text != null) line += " text=\"" + text.text + "\"";
            var renderer = o.GetComponent<Renderer>();
            if (renderer != null) line += Texture(renderer) + " color=" + renderer.material.color + (renderer.enabled ? "" : " hidden");
            if (renderer is SkinnedMeshRenderer skin)
            {
                skin.blendShapes.TryGetValue(0, out float weight);
                line += " blend=" + weight.ToString("0.##", CultureInfo.InvariantCulture);
            }
            Print(line);
        }
    }
}
