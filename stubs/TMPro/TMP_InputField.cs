// Stand-in for TMPro.TMP_InputField (TextMesh Pro): an editable text with content type validation, character limit,
// focus and the onValueChanged/onEndEdit/onSubmit/onSelect/onDeselect events; UiInput types into it as a keyboard would.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>A TextMesh Pro text entry, adding the submit and selection events.</summary>
    public class TMP_InputField : InputFieldBase
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Digit, Integer, Decimal, Alphanumeric, Name, Regex, EmailAddress, CustomValidator }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }

        [Serializable] public class SelectionEvent : UnityEvent<string> { }

        ContentType m_ContentType;
        TMP_Text m_TextComponent;
        SubmitEvent m_OnSubmit = new SubmitEvent();
        SelectionEvent m_OnSelect = new SelectionEvent();
        SelectionEvent m_OnDeselect = new SelectionEvent();

        public SubmitEvent onSubmit { get => m_OnSubmit; set => m_OnSubmit = value; }
        public SelectionEvent onSelect { get => m_OnSelect; set => m_OnSelect = value; }
        public SelectionEvent onDeselect { get => m_OnDeselect; set => m_OnDeselect = value; }
        public CharacterValidation characterValidation { get; set; }
        public LineType lineType { get; set; }
        public InputType inputType { get; set; }
        public override bool multiLine => lineType != LineType.SingleLine;
        protected override string ValidationMode => characterValidation.ToString();
        protected override bool IsPassword => inputType == InputType.Password;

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

        /// <summary>
        /// clearSelection is ignored in this stub, unlike TextMesh Pro, where it decides whether
        /// the current text selection is cleared when the field is deactivated.
        /// </summary>
        public void DeactivateInputField(bool clearSelection) => DeactivateInputField();

        protected override void ShowLabel(string shown)
        {
            if (m_TextComponent != null) m_TextComponent.text = shown;
        }

        protected override void Selected() => m_OnSelect.Invoke(text);

        protected override void Deselected() => m_OnDeselect.Invoke(text);

        /// <summary>Enter: editing ends (onEndEdit) and the text is submitted (onSubmit).</summary>
        protected override void EndTyping()
        {
            bool focused = isFocused;
            DeactivateInputField();
            if (focused) m_OnSubmit.Invoke(text);
        }
    }
}
