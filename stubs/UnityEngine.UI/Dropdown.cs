// Stand-in for UnityEngine.UI.Dropdown (Unity UI): a list of options and the chosen index, raising onValueChanged and
// showing the chosen option in the caption; the pop-up list is not built, UiInput.Choose picks an option instead.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A drop-down list of text/image options, shared by the Unity UI and TextMesh Pro drop-downs,
    /// which differ only in the text component of their caption.
    /// </summary>
    public abstract class DropdownBase : Selectable, IUiChoice
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            public Sprite image;

            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { this.image = image; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;
        DropdownEvent m_OnValueChanged = new DropdownEvent();

        public List<OptionData> options { get => m_Options; set { m_Options = value ?? new List<OptionData>(); RefreshShownValue(); } }
        public DropdownEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public Image captionImage { get; set; }
        public Image itemImage { get; set; }

        /// <summary>The chosen index, clamped to the options; setting a new one refreshes the caption and raises onValueChanged.</summary>
        public int value { get => m_Value; set => Set(value, true); }

        public void SetValueWithoutNotify(int input) => Set(input, false);

        void Set(int input, bool sendCallback)
        {
            if (m_Options.Count == 0) return;
            input = Mathf.Clamp(input, 0, m_Options.Count - 1);
            if (input == m_Value) return;
            m_Value = input;
            RefreshShownValue();
            if (sendCallback) m_OnValueChanged.Invoke(m_Value);
        }

        /// <summary>Shows the chosen option's text and image in the caption.</summary>
        public void RefreshShownValue()
        {
            OptionData data = m_Value >= 0 && m_Value < m_Options.Count ? m_Options[m_Value] : null;
            ShowCaptionText(data?.text ?? "");
            if (captionImage != null)
            {
                captionImage.sprite = data?.image;
                captionImage.enabled = data?.image != null;
            }
        }

        protected abstract void ShowCaptionText(string text);

        public void AddOptions(List<OptionData> newOptions)
        {
            m_Options.AddRange(newOptions);
            RefreshShownValue();
        }

        public void AddOptions(List<string> newOptions) => AddOptions(newOptions.ConvertAll(s => new OptionData(s)));

        public void AddOptions(List<Sprite> newOptions) => AddOptions(newOptions.ConvertAll(s => new OptionData(s)));

        /// <summary>Removes every option and resets the index to 0 without raising onValueChanged.</summary>
        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }

        bool IUiChoice.CanChoose => IsActive() && IsInteractable();

        int IUiChoice.IndexOf(string optionText) => m_Options.FindIndex(o => o.text == optionText);

        void IUiChoice.Choose(int index) => value = index;
    }

    /// <summary>A drop-down list of text/image options.</summary>
    public class Dropdown : DropdownBase
    {
        public Text captionText { get; set; }
        public Text itemText { get; set; }

        protected override void ShowCaptionText(string text)
        {
            if (captionText != null) captionText.text = text;
        }
    }
}
