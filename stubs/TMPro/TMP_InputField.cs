// Stand-in for TMPro.TMP_InputField (TextMesh Pro): an editable text with content type validation, character limit,
// focus and the onValueChanged/onEndEdit/onSubmit/onSelect/onDeselect events; UiInput types into it as a keyboard would.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>A TextMesh Pro text entry.</summary>
    public class TMP_InputField : Selectable, IPointerClickHandler, ISubmitHandler, IUiTextEntry
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Digit, Integer, Decimal, Alphanumeric, Name, Regex, EmailAddress, CustomValidator }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }

        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class SelectionEvent : UnityEvent<string> { }

        string m_Text = "";
        ContentType m_ContentType;
        TMP_Text m_TextComponent;
        Graphic m_Placeholder;
        bool m_Focused;
        OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        SubmitEvent m_OnEndEdit = new SubmitEvent();
        SubmitEvent m_OnSubmit = new SubmitEvent();
        SelectionEvent m_OnSelect = new SelectionEvent();
        SelectionEvent m_OnDeselect = new SelectionEvent();

        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public SubmitEvent onSubmit { get => m_OnSubmit; set => m_OnSubmit = value; }
        public SelectionEvent onSelect { get => m_OnSelect; set => m_OnSelect = value; }
        public SelectionEvent onDeselect { get => m_OnDeselect; set => m_OnDeselect = value; }
        public CharacterValidation characterValidation { get; set; }
        public LineType lineType { get; set; }
        public InputType inputType { get; set; }
        public int characterLimit { get; set; }
        public bool readOnly { get; set; }
        public bool isFocused => m_Focused;
        public bool multiLine => lineType != LineType.SingleLine;

        /// <summary>Choosing a content type sets the validation, line and input types it implies.</summary>
        public ContentType contentType
        {
            get => m_ContentType;
            set
            {
                m_ContentType = value;
                CharacterValidation v = CharacterValidation.None;
                InputType it = InputType.Standard;
                switch (value)
                {
                    case ContentType.Custom: return;
                    case ContentType.Autocorrected: it = InputType.AutoCorrect; break;
                    case ContentType.IntegerNumber: v = CharacterValidation.Integer; break;
                    case ContentType.DecimalNumber: v = CharacterValidation.Decimal; break;
                    case ContentType.Alphanumeric: v = CharacterValidation.Alphanumeric; break;
                    case ContentType.Name: v = CharacterValidation.Name; break;
                    case ContentType.EmailAddress: v = CharacterValidation.EmailAddress; break;
                    case ContentType.Password: it = InputType.Password; break;
                    case ContentType.Pin: v = CharacterValidation.Digit; it = InputType.Password; break;
                }
                characterValidation = v;
                inputType = it;
                if (value != ContentType.Standard && value != ContentType.Autocorrected) lineType = LineType.SingleLine;
            }
        }

        /// <summary>The label showing the text (password fields show asterisks).</summary>
        public TMP_Text textComponent { get => m_TextComponent; set { m_TextComponent = value; UpdateLabel(); } }

        /// <summary>The graphic shown while the text is empty.</summary>
        public Graphic placeholder { get => m_Placeholder; set { m_Placeholder = value; UpdateLabel(); } }

        /// <summary>Setting the text validates and limits it, then raises onValueChanged if it changed.</summary>
        public string text { get => m_Text; set => SetText(value, true); }

        public void SetTextWithoutNotify(string input) => SetText(input, false);

        void SetText(string value, bool sendCallback)
        {
            string v = TextEntryRules.Filter(characterValidation.ToString(), !multiLine, characterLimit, value);
            if (v == m_Text) return;
            m_Text = v;
            UpdateLabel();
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
        }

        void UpdateLabel()
        {
            if (m_TextComponent != null) m_TextComponent.text = inputType == InputType.Password ? new string('*', m_Text.Length) : m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = m_Text.Length == 0;
        }

        /// <summary>Starts editing (at once; TextMesh Pro waits for the next frame).</summary>
        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable()) return;
            m_Focused = true;
        }

        /// <summary>Stops editing, raising onEndEdit with the text.</summary>
        public void DeactivateInputField(bool clearSelection = false)
        {
            if (!m_Focused) return;
            m_Focused = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            m_OnSelect.Invoke(m_Text);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            m_OnDeselect.Invoke(m_Text);
            base.OnDeselect(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left) ActivateInputField();
        }

        public virtual void OnSubmit(BaseEventData eventData) => ActivateInputField();

        protected override void OnDisable()
        {
            DeactivateInputField();
            base.OnDisable();
        }

        bool IUiTextEntry.CanEdit => IsActive() && IsInteractable() && !readOnly;

        void IUiTextEntry.TypeText(string typed)
        {
            ActivateInputField();
            SetText("", true);
            foreach (char ch in typed) SetText(m_Text + ch, true);
        }

        /// <summary>Enter: editing ends (onEndEdit) and the text is submitted (onSubmit).</summary>
        void IUiTextEntry.EndTyping()
        {
            bool focused = m_Focused;
            DeactivateInputField();
            if (focused) m_OnSubmit.Invoke(m_Text);
        }
    }
}
