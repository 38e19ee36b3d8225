using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Experiment.NavigationScreenInputField
{
    /// <summary>
    /// On-screen keyboard of the letters A to Z and the digits 0 to 9, with Backspace and Done keys
    /// (key objects "keyA", "key0", "keyBackspace", "keyDone" under keyContainer, made on first
    /// use). While shown, each key types into Text (shown on display); Done hands Text to the
    /// callback given to Show. Type, Backspace and Submit do what the keys do.
    /// </summary>
    public class InputVirtualKeyboard : MonoBehaviour
    {
        public Transform keyContainer;
        public TMP_Text display;

        private Action<string> _done;
        private bool _built;

        public string Text { get; private set; } = "";

        public void Show(Action<string> done)
        {
            BuildKeys();
            _done = done;
            SetText("");
            keyContainer.gameObject.SetActive(true);
        }

        public void Hide()
        {
            _done = null;
            if (keyContainer != null)
            {
                keyContainer.gameObject.SetActive(false);
            }
        }

        public void Type(char key)
        {
            if (_done != null)
            {
                SetText(Text + key);
            }
        }

        public void Backspace()
        {
            if (_done != null && Text.Length > 0)
            {
                SetText(Text.Substring(0, Text.Length - 1));
            }
        }

        public void Submit()
        {
            Action<string> done = _done;
            _done = null;
            done?.Invoke(Text);
        }

        private void SetText(string text)
        {
            Text = text;
            display.text = text;
        }

        private void BuildKeys()
        {
            if (_built)
            {
                return;
            }
            _built = true;
            foreach (char key in "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789")
            {
                AddKey(key.ToString(), () => Type(key));
            }
            AddKey("Backspace", Backspace);
            AddKey("Done", Submit);
        }

        private void AddKey(string label, UnityEngine.Events.UnityAction press)
        {
            var key = new GameObject("key" + label, typeof(Button));
            key.transform.SetParent(keyContainer, false);
            new GameObject("Text", typeof(Text)).transform.SetParent(key.transform, false);
            key.GetComponentInChildren<Text>(true).text = label;
            key.GetComponent<Button>().onClick.AddListener(press);
        }
    }
}
