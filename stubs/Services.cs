// Stand-in for the engine's services (UnityEngine): time, input, saved keys, scenes, screen, GUI and the log.
// The host side (Reset, Set...) is what a test or the example sets; the rest is what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale = 1;

        internal static void Reset()
        {
            deltaTime = 0;
            time = 0;
            timeScale = 1;
        }

        internal static void Advance(float frame)
        {
            deltaTime = frame * timeScale;
            time += deltaTime;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();
        private static readonly Dictionary<string, int> changedOn = new Dictionary<string, int>();

        internal static void Reset()
        {
            axes.Clear();
            buttons.Clear();
            changedOn.Clear();
        }

        // Host side: an axis value, a button or a key held or let go; Up and Down hold on the next frame.
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void SetButton(string buttonName, bool held)
        {
            if (Held(buttonName) != held)
                changedOn[buttonName] = Engine.Frame + 1;
            buttons[buttonName] = held;
        }

        public static void SetKey(KeyCode key, bool held)
        {
            SetButton(key.ToString(), held);
        }

        private static bool Held(string name)
        {
            return buttons.TryGetValue(name, out bool held) && held;
        }

        private static bool ChangedNow(string name)
        {
            return changedOn.TryGetValue(name, out int frame) && frame == Engine.Frame;
        }

        public static float GetAxis(string axisName)
        {
            // An axis never set reads 0 here, while Unity throws an ArgumentException for a name
            // missing from its input settings.
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetButton(string buttonName)
        {
            return Held(buttonName);
        }

        public static bool GetButtonUp(string buttonName)
        {
            return !Held(buttonName) && ChangedNow(buttonName);
        }

        public static bool GetKey(KeyCode key)
        {
            return Held(key.ToString());
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Held(key.ToString()) && ChangedNow(key.ToString());
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static bool quit;

        internal static void Reset()
        {
            loadedLevelName = "";
            quit = false;
        }

        // The scene is only recorded: the host builds the scenes it runs.
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }

        public static void Quit()
        {
            quit = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height stay 0 until SetResolution sets them at once, while Unity reports the
        /// real screen and applies a new resolution after the frame.
        /// </summary>
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum ScaleMode
    {
        StretchToFill
    }

    public static class GUI
    {
        // Host side: what OnGUI drew in the last frame.
        public static readonly List<Texture> drawn = new List<Texture>();

        internal static void Reset()
        {
            drawn.Clear();
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            // Only the texture is recorded here; position and scale mode are ignored and nothing
            // is rendered, unlike Unity.
            drawn.Add(image);
        }
    }

    public static class Debug
    {
        // Host side: every line logged, errors included, and the errors alone.
        public static readonly List<string> log = new List<string>();
        public static readonly List<string> errors = new List<string>();

        internal static void Reset()
        {
            log.Clear();
            errors.Clear();
        }

        public static void Log(object message)
        {
            log.Add(message + "");
        }

        public static void LogError(object message)
        {
            Log(message);
            errors.Add(message + "");
        }

        /// <summary>
        /// Both overloads do nothing here, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }
}
