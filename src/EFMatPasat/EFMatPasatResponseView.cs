using System;
using System.Collections;
using System.Linq;
using EFMatFluency;
using TaskPattern;
using UnityEngine;

namespace EFMatPasat
{
    /// <summary>
    /// The fluency keypad, and with keyboard answers on, its keys: the i-th key of the ", "-separated
    /// KeyCode list presses the i-th pad button (the digits 0-9, then Delete, then Go) while the
    /// answer is taken.
    /// </summary>
    public class EFMatPasatResponseView : EFMatFluencyResponseView
    {
        public GeneralTaskResponseKeyboardInput keyboardInput;

        private bool _taking;

        public override void ShowElement(string key, object content = null)
        {
            base.ShowElement(key, content);
            if (key == "resp" && keyboardInput != null && keyboardInput.keysEnabled && !_taking)
            {
                _taking = true;
                TaskPatternCoroutineHost.Run(ReadKeys());
            }
        }

        public override void HideElement(string key)
        {
            base.HideElement(key);
            if (key == "resp")
            {
                _taking = false;
            }
        }

        private IEnumerator ReadKeys()
        {
            var elements = (EFMatFluencyResponseViewElements)Elements;
            var buttons = elements.numberButtons.Append(elements.deleteButton).Append(elements.goButton).Select(b => b.button).ToList();
            var keys = keyboardInput.keyString.Split(',').Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k.Trim(), true)).ToList();
            while (_taking)
            {
                for (int i = 0; i < keys.Count && i < buttons.Count; i++)
                {
                    if (Input.GetKeyDown(keys[i]) && buttons[i].enabled)
                    {
                        buttons[i].onClick.Invoke();
                    }
                }
                yield return null;
            }
        }
    }
}
