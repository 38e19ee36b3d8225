using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace NewMuri
{
    /// <summary>
    /// A response button that answers by tap or by its key. While active it shows activeAlpha and
    /// raises clickEvent on a tap of its Button or a press of its key; while inactive it shows
    /// inactiveAlpha and ignores both. The key's name can be shown on keyLabelText, e.g. "(1)" for
    /// Alpha1.
    /// </summary>
    public class MuriButton : MonoBehaviour
    {
        public Button button;
        public TMP_Text labelText;
        public TMP_Text keyLabelText;
        public CanvasGroup canvasGroup;

        public float activeAlpha = 1f;
        public float inactiveAlpha = 0.25f;

        public UnityEvent clickEvent = new UnityEvent();

        private bool _isActive = true;
        private bool _listeningToButton;
        private KeyCode _key = KeyCode.None;

        public void SetButtonActive(bool active)
        {
            ListenToButton();
            _isActive = active;

            if (button != null)
            {
                button.interactable = active;
            }
            if (canvasGroup != null)
            {
                canvasGroup.alpha = active ? activeAlpha : inactiveAlpha;
            }
        }

        /// <summary>
        /// KeyCode.None answers by tap only.
        /// </summary>
        public void SetKeyInput(KeyCode key, bool showKeyLabel)
        {
            ListenToButton();
            _key = key;

            if (keyLabelText != null)
            {
                bool show = showKeyLabel && key != KeyCode.None;
                keyLabelText.text = show ? KeyLabel(key) : "";
                keyLabelText.gameObject.SetActive(show);
            }
        }

        private void Start()
        {
            ListenToButton();
        }

        private void Update()
        {
            if (_key != KeyCode.None && Input.GetKeyDown(_key))
            {
                Click();
            }
        }

        private void ListenToButton()
        {
            if (_listeningToButton || button == null)
            {
                return;
            }

            _listeningToButton = true;
            button.onClick.AddListener(Click);
        }

        private void Click()
        {
            if (_isActive)
            {
                clickEvent.Invoke();
            }
        }

        /// <summary>
        /// The key name in brackets without "Alpha" or "Numpad" (Keypad): Alpha1 gives "(1)".
        /// </summary>
        private static string KeyLabel(KeyCode key)
        {
            string name = key.ToString().Replace("Alpha", "").Replace("Numpad", "").Replace("Keypad", "");
            return "(" + name + ")";
        }
    }
}
