using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Scripted user input: one command a line, "&lt;seconds&gt; &lt;command&gt; [argument]", at a
    /// simulated time from the start. Commands: key, keydown, keyup (a KeyCode name); click, toggle
    /// (an object path); type (an object path, then the text); choose; wait (a text the screen shows);
    /// screen; quit. '#' starts a comment.
    /// </summary>
    public class InputScript
    {
        public readonly List<(float time, string command, string argument)> Steps = new List<(float, string, string)>();

        public static InputScript Parse(IEnumerable<string> lines)
        {
            var script = new InputScript();
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] parts = line.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2 || !float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float time))
                {
                    throw new FormatException($"Input line not understood: {raw}");
                }
                script.Steps.Add((time, parts[1].ToLowerInvariant(), parts.Length > 2 ? parts[2] : ""));
            }
            script.Steps.Sort((a, b) => a.time.CompareTo(b.time));
            return script;
        }

        /// <summary>The longest a wait step waits, in simulated seconds.</summary>
        public const float WaitLimit = 3600;

        /// <summary>
        /// Runs the player loop, carrying out each step at its time. A wait step runs the loop until
        /// the screen shows its text (work that takes real time, like downloads, ends after an
        /// unknown span of simulated time); the steps after it are put off by the time it waited.
        /// Stops when the app quits.
        /// </summary>
        public void Run(TextWriter output, float tailSeconds = 1f)
        {
            float delay = 0;
            foreach (var step in Steps)
            {
                while (Time.unscaledTime < step.time + delay && !EngineLoop.QuitRequested)
                {
                    EngineLoop.Step();
                }
                if (EngineLoop.QuitRequested)
                {
                    return;
                }
                if (step.command == "wait")
                {
                    float start = Time.unscaledTime;
                    if (!EngineLoop.RunUntil(() => EngineLoop.QuitRequested || Screen().Contains(step.argument), WaitLimit))
                    {
                        output.WriteLine($"--- waited {WaitLimit}s in vain for: {step.argument} ---");
                    }
                    delay += Time.unscaledTime - start;
                    continue;
                }
                Execute(step.command, step.argument, output);
            }
            float end = Time.unscaledTime + tailSeconds;
            while (Time.unscaledTime < end && !EngineLoop.QuitRequested)
            {
                EngineLoop.Step();
            }
        }

        public static void Execute(string command, string argument, TextWriter output)
        {
            switch (command)
            {
                case "key": Input.TapKey(Key(argument)); break;
                case "keydown": Input.PressKey(Key(argument)); break;
                case "keyup": Input.ReleaseKey(Key(argument)); break;
                case "click":
                case "toggle": UiInput.Click(Find(argument)); break;
                case "type":
                    int space = argument.IndexOf(' ');
                    UiInput.Type(Find(space < 0 ? argument : argument.Substring(0, space)), space < 0 ? "" : argument.Substring(space + 1));
                    break;
                case "choose":
                    int gap = argument.IndexOf(' ');
                    UiInput.Choose(Find(argument.Substring(0, gap)), argument.Substring(gap + 1));
                    break;
                case "screen": output.Write(Screen()); break;
                case "quit": Application.Quit(); break;
                default: throw new FormatException($"Unknown input command: {command}");
            }
        }

        static KeyCode Key(string name) => (KeyCode)Enum.Parse(typeof(KeyCode), name, true);

        /// <summary>Finds an active object by its path from a scene root, or by the end of that path.</summary>
        public static GameObject Find(string path)
        {
            GameObject match = AllObjects().FirstOrDefault(go => PathOf(go) == path) ??
                AllObjects().FirstOrDefault(go => PathOf(go).EndsWith("/" + path));
            return match ?? throw new ArgumentException($"No active object at path {path}");
        }

        static IEnumerable<GameObject> AllObjects()
        {
            var scenes = new List<Scene> { SceneManager.GetDontDestroyOnLoadScene() };
            for (int i = 0; i < SceneManager.sceneCount; i++)
            {
                scenes.Add(SceneManager.GetSceneAt(i));
            }
            foreach (Scene scene in scenes)
            {
                foreach (GameObject root in scene.GetRootGameObjects())
                {
                    foreach (GameObject go in Walk(root))
                    {
                        yield return go;
                    }
                }
            }
        }

        static IEnumerable<GameObject> Walk(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                yield break;
            }
            yield return go;
            foreach (Transform child in go.transform)
            {
                foreach (GameObject inner in Walk(child.gameObject))
                {
                    yield return inner;
                }
            }
        }

        static string PathOf(GameObject go) =>
            go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;

        /// <summary>The stand-in's way of showing the screen: active objects with texts and controls.</summary>
        public static string Screen()
        {
            var text = new StringBuilder($"--- screen at {Time.unscaledTime:0.00}s ---\n");
            foreach (GameObject go in AllObjects())
            {
                var parts = new List<string>();
                foreach (Component c in go.GetComponents<Component>())
                {
                    switch (c)
                    {
                        case Text t when !string.IsNullOrEmpty(t.text): parts.Add($"\"{t.text}\""); break;
                        case TMPro.TMP_Text t when !string.IsNullOrEmpty(t.text): parts.Add($"\"{t.text}\""); break;
                        case InputField f: parts.Add($"[input \"{f.text}\"{Off(f)}]"); break;
                        case TMPro.TMP_InputField f: parts.Add($"[input \"{f.text}\"{Off(f)}]"); break;
                        case Toggle t: parts.Add($"[toggle {(t.isOn ? "on" : "off")}{Off(t)}]"); break;
                        case Button b: parts.Add($"[button{Off(b)}]"); break;
                        case Slider s: parts.Add($"[slider {s.value}{Off(s)}]"); break;
                        case Dropdown d: parts.Add($"[dropdown {d.value} of {string.Join(" | ", d.options.Select(o => o.text))}{Off(d)}]"); break;
                        case TMPro.TMP_Dropdown d: parts.Add($"[dropdown {d.value}{Off(d)}]"); break;
                    }
                }
                if (parts.Count > 0)
                {
                    text.Append(PathOf(go)).Append(' ').AppendLine(string.Join(" ", parts));
                }
            }
            return text.ToString();
        }

        static string Off(Selectable s) => s.IsInteractable() ? "" : " disabled";
    }
}
