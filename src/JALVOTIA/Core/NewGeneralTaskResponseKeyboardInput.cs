/*
 * A Unity component that turns a comma-separated key list into KeyCodes and, each frame, invokes
 * the UnityEvent whose index matches a key pressed that frame. AddKeyListener moves listening onto
 * a separate named GameObject that survives scene loads, sharing this component's key and event
 * lists and turning off listening here. KeyToString formats key names for display. The config
 * class carries a reference to such a component for response views.
 */
using System;
using System.Collections.Generic;
using TaskPattern;
using System.Linq;
using UnityEngine;

namespace JALVOTIA.Core
{
    public class NewGeneralTaskResponseKeyboardInput : MonoBehaviour, ITaskResponseViewKeyboardInputConfig
    {
        public bool enableKeyInput { get; set; } = false;
        public bool keyListenerEnabled = true;
        public readonly string keyListenerObjectName = "GeneralTaskKeyboardListenerObject";

        public bool keysEnabled = false;

        public List<KeyCode> keys = null;
        public string keyString;
        private readonly List<string> KEY_STRING_EXCLUDES = new List<string>()
        {
            "Alpha",
            "Numpad"
        };

        public List<UnityEngine.Events.UnityEvent> onKeyDownEvents;

        public void Update()
        {
            // keys and onKeyDownEvents are matched by index, so onKeyDownEvents needs at least as
            // many entries as keys.
            if (keysEnabled && keyListenerEnabled && keys != null)
            {
                for (var i = 0; i < keys.Count; i++)
                {
                    if (Input.GetKeyDown(keys[i]))
                    {
                        onKeyDownEvents[i].Invoke();
                    }
                }
            }
        }

        public void InitializeKeys()
        {
            // Names are split on comma plus space exactly, e.g. 'LeftArrow, RightArrow' gives two
            // names.
            var components = keyString?.Split(", ")?.ToList();

            // The existing list is cleared rather than replaced, so a listener handed this list by
            // AddKeyListener sees the new keys.
            if (keys == null)
            {
                keys = new List<KeyCode>();
            }
            else
            {
                keys.Clear();
            }

            for (var i = 0; i < components.Count; i++)
            {
                // Empty entries are skipped; every other entry must be a KeyCode name or
                // Enum.Parse throws.
                if (components[i] != "")
                {
                    keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), components[i]));
                }
            }
        }

        public void AddKeyListener()
        {
            // Any earlier listener object with this name is destroyed first.
            Destroy(GameObject.Find(keyListenerObjectName));

            var obj = new GameObject();
            obj.name = keyListenerObjectName;
            obj.AddComponent<NewGeneralTaskResponseKeyboardInput>();
            var newKeyManager = obj.GetComponent<NewGeneralTaskResponseKeyboardInput>();

            newKeyManager.keysEnabled = keysEnabled;
            // keys and onKeyDownEvents are passed by reference, so the new listener shares these
            // lists with this component.
            newKeyManager.keys = keys;
            newKeyManager.keyString = keyString;
            newKeyManager.onKeyDownEvents = onKeyDownEvents;

            // Turning off this component's own listening stops a key press from firing its event
            // twice.
            keyListenerEnabled = false;

            // DontDestroyOnLoad keeps the listener alive across scene loads.
            DontDestroyOnLoad(obj);
        }

        public string KeyToString(string key)
        {
            // Each excluded prefix is removed once, e.g. 'Alpha1' becomes '(1)' and 'Space'
            // becomes '(Space)'.
            foreach (var subName in KEY_STRING_EXCLUDES)
            {
                if (key.Contains(subName))
                {
                    int startIndex = key.IndexOf(subName);
                    key = startIndex < 0 ? key : key.Remove(startIndex, subName.Length);
                }
            }

            return "(" + key + ")";
        }
    }

    public class NewGeneralTaskResponseKeyboardInputConfig : ITaskResponseViewKeyboardInputConfig
    {
        public NewGeneralTaskResponseKeyboardInput keyboardInputObject = null;
        public bool keyLabelsEnabled = false;
    }
}
