// The start: a console host doing the engine's part. It loads the boot scene (or the scene named on the command
// line), runs frames, and reads the player's actions from standard input, one a line:
//   Type.Method [argument]   press a button: the public method of the active component of that type
//   type <text>              type into the active input field
//   touch <x> <y> [seconds]  hold a touch at a screen point      drag <x1> <y1> <x2> <y2>   drag a touch
//   key <KeyCode>            press and release a key            wait <seconds>             let time pass
//   click <object name>      a finger on that object: its pointer down and up, then its button's click
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            string data = Environment.GetEnvironmentVariable("SPACERACE_DATA")
                          ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "spacerace");
            Start(data, args.Length > 0 ? args[0] : Scenes.Boot);
            string line;
            while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                Console.WriteLine("> " + line.Trim());
                if (!Act(line.Trim())) Console.WriteLine("(not understood: " + line.Trim() + ")");
            }
            Engine.Run(5);
            return Engine.ErrorCount == 0 ? 0 : 1;
        }

        /// <summary>A fresh player on this save folder, with the scene loaded.</summary>
        public static void Start(string dataPath, string scene)
        {
            Engine.Reset(dataPath);
            Scenes.Register();
            // Started past the boot scene, the sound objects are there as the boot scene leaves them.
            if (scene != Scenes.Boot)
                Engine.Deferred(() =>
                {
                    Object.DontDestroyOnLoad(Scenes.SoundObjects());
                    Object.DontDestroyOnLoad(GameObject.Find("MenuSounds"));
                });
            SceneManager.LoadScene(scene);
            Engine.Frame();
        }

        /// <summary>Carries out one line of player input; false when the line means nothing.</summary>
        public static bool Act(string line)
        {
            var words = line.Split(' ', 2);
            string rest = words.Length > 1 ? words[1] : "";
            float[] numbers = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
            switch (words[0])
            {
                case "wait":
                    Engine.Run(numbers[0]);
                    return true;
                case "type":
                    var field = WaitFor(() => Object.FindObjectOfType<InputField>());
                    if (field == null) return false;
                    field.text = rest;
                    break;
                case "key":
                    Input.keysUp.Add(Enum.Parse<KeyCode>(rest));
                    Engine.Frame();
                    Input.keysUp.Clear();
                    return true;
                case "touch":
                    Touch(new Vector2(numbers[0], numbers[1]), new Vector2(numbers[0], numbers[1]), numbers.Length > 2 ? numbers[2] : 0.1f);
                    return true;
                case "click":
                    var target = GameObject.Find(rest);
                    if (target == null) { Console.WriteLine("(no " + rest + " showing)"); return true; }
                    var trigger = target.GetComponent<EventTrigger>();
                    if (trigger != null) Engine.Guard(() => trigger.OnPointerDown(new BaseEventData()));
                    Engine.Frame();
                    if (trigger != null) Engine.Guard(() => trigger.OnPointerUp(new BaseEventData()));
                    var button = target.GetComponent<Button>();
                    if (button != null) Engine.Guard(() => button.onClick.Invoke());
                    break;
                case "drag":
                    Touch(new Vector2(numbers[0], numbers[1]), new Vector2(numbers[2], numbers[3]), 0.2f);
                    return true;
                default:
                    if (!Press(words[0], rest)) return false;
                    break;
            }
            Engine.Frame();
            return true;
        }

        static void Touch(Vector2 from, Vector2 to, float seconds)
        {
            int frames = Math.Max(1, (int)(seconds / Engine.FrameStep));
            Vector2 step = (to - from) * (1f / frames), at = from;
            Input.touches.Add(new UnityEngine.Touch { position = at, phase = TouchPhase.Began });
            Engine.Frame();
            for (int i = 0; i < frames; i++)
            {
                at = at + step;
                Input.touches[0] = new UnityEngine.Touch { position = at, deltaPosition = step, phase = step.x == 0 && step.y == 0 ? TouchPhase.Stationary : TouchPhase.Moved };
                Engine.Frame();
            }
            Input.touches[0] = new UnityEngine.Touch { position = at, phase = TouchPhase.Ended };
            Input.mouseUp = true;
            Engine.Frame();
            Input.touches.Clear();
            Input.mouseUp = false;
        }

        /// <summary>A button's click: Type.Method on the active component of that type, or a static method.</summary>
        public static bool Press(string target, string argument)
        {
            int dot = target.LastIndexOf('.');
            if (dot < 0) return false;
            string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
            var type = typeof(UImain).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName || t.FullName == typeName);
            if (type == null) return false;
            var args = argument.Length == 0 ? new string[0] : argument.Split(' ');
            var method = type.GetMethods().FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null) return false;
            object[] values;
            try { values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray(); }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException) { return false; }
            object instance = null;
            if (!method.IsStatic)
            {
                instance = WaitFor(() => Object.FindObjectOfType(type));
                if (instance == null) { Console.WriteLine("(no active " + typeName + ")"); return true; }
            }
            Engine.Guard(() => method.Invoke(instance, values));
            return true;
        }

        /// <summary>Lets frames run (30 s at most) until what is asked for is there, as a player waits for a screen.</summary>
        static T WaitFor<T>(Func<T> find) where T : class
        {
            for (int i = 0; i < 30 * 60 && !Application.quitRequested; i++)
            {
                var found = find();
                if (found != null && !(found is Object o && o == null)) return found;
                Engine.Frame();
            }
            return null;
        }
    }
}
