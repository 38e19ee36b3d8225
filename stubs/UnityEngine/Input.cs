// Stand-in for UnityEngine.Input (Unity engine): keyboard and mouse state fed from outside through the
// stand-in's own PressKey/ReleaseKey/TapKey/SetMousePosition/PressMouseButton/ReleaseMouseButton/TypeText.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Input state. Down/Up flags last one frame: EngineLoop.Step clears them after each frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_ReleaseNext = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static string s_InputString = "";

        public static Vector3 mousePosition { get; private set; }
        public static bool anyKey => s_Held.Count > 0;
        public static bool anyKeyDown => s_Down.Count > 0;
        public static string inputString => s_InputString;
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which reports the number of touches currently on
        /// the device.
        /// </summary>
        public static int touchCount => 0;

        public static bool GetKey(KeyCode key) => s_Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_Up.Contains(key);
        public static bool GetKey(string name) => GetKey(KeyFromName(name));
        public static bool GetKeyDown(string name) => GetKeyDown(KeyFromName(name));
        public static bool GetKeyUp(string name) => GetKeyUp(KeyFromName(name));
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        /// <summary>
        /// An axis that was never set gives 0 in this stub, unlike Unity, which throws an
        /// ArgumentException for an axis missing from the input settings.
        /// </summary>
        public static float GetAxis(string axisName) => s_Axes.TryGetValue(axisName, out float v) ? v : 0f;
        /// <summary>
        /// Gives the same value as GetAxis in this stub; in Unity only GetAxis applies smoothing,
        /// so the two can differ there.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        // ---- feeding (stand-in API) ----

        /// <summary>Key goes down this frame and stays held until released.</summary>
        public static void PressKey(KeyCode key)
        {
            if (s_Held.Add(key)) s_Down.Add(key);
            s_ReleaseNext.Remove(key);
        }

        /// <summary>Key goes up this frame.</summary>
        public static void ReleaseKey(KeyCode key)
        {
            if (s_Held.Remove(key)) s_Up.Add(key);
            s_ReleaseNext.Remove(key);
        }

        /// <summary>Key goes down this frame and up the next frame.</summary>
        public static void TapKey(KeyCode key)
        {
            PressKey(key);
            s_ReleaseNext.Add(key);
        }

        public static void SetMousePosition(Vector3 position) => mousePosition = position;
        public static void PressMouseButton(int button) => PressKey(KeyCode.Mouse0 + button);
        public static void ReleaseMouseButton(int button) => ReleaseKey(KeyCode.Mouse0 + button);

        /// <summary>Characters typed this frame (inputString).</summary>
        public static void TypeText(string text) => s_InputString += text;

        public static void SetAxis(string axisName, float value) => s_Axes[axisName] = value;

        /// <summary>Called by EngineLoop.Step after each frame.</summary>
        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            s_InputString = "";
            // Keys queued by TapKey are released here, so their up flag shows during the following
            // frame. The set is copied first because ReleaseKey removes keys from it.
            foreach (KeyCode k in new List<KeyCode>(s_ReleaseNext)) ReleaseKey(k);
        }

        internal static void Reset()
        {
            s_Held.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_ReleaseNext.Clear();
            s_Axes.Clear();
            s_InputString = "";
            mousePosition = Vector3.zero;
        }

        static readonly Dictionary<string, KeyCode> s_Names = new Dictionary<string, KeyCode>
        {
            ["space"] = KeyCode.Space, ["return"] = KeyCode.Return, ["enter"] = KeyCode.KeypadEnter, ["escape"] = KeyCode.Escape,
            ["backspace"] = KeyCode.Backspace, ["tab"] = KeyCode.Tab, ["delete"] = KeyCode.Delete,
            ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow,
            ["left shift"] = KeyCode.LeftShift, ["right shift"] = KeyCode.RightShift, ["left ctrl"] = KeyCode.LeftControl,
            ["right ctrl"] = KeyCode.RightControl, ["left alt"] = KeyCode.LeftAlt, ["right alt"] = KeyCode.RightAlt,
            ["mouse 0"] = KeyCode.Mouse0, ["mouse 1"] = KeyCode.Mouse1, ["mouse 2"] = KeyCode.Mouse2,
        };

        static KeyCode KeyFromName(string name)
        {
            string n = name.ToLowerInvariant();
            if (s_Names.TryGetValue(n, out KeyCode k)) return k;
            if (n.Length == 1 && n[0] >= 'a' && n[0] <= 'z') return KeyCode.A + (n[0] - 'a');
            if (n.Length == 1 && n[0] >= '0' && n[0] <= '9') return KeyCode.Alpha0 + (n[0] - '0');
            if (n.Length == 3 && n[0] == '[' && n[2] == ']' && char.IsDigit(n[1])) return KeyCode.Keypad0 + (n[1] - '0');
            if (n.Length >= 2 && n[0] == 'f' && int.TryParse(n.Substring(1), out int f) && f >= 1 && f <= 15) return KeyCode.F1 + (f - 1);
            if (Enum.TryParse(name, true, out KeyCode e)) return e;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
    }
}
