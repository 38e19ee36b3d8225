// Stand-in for UnityEngine.UI.InputField (Unity UI): an editable text with content type validation, character limit,
// focus and the onValueChanged/onEndEdit events; UiInput types into it as a keyboard would.
using System;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Character rules shared by the UI and TextMeshPro input fields, named by their validation mode.</summary>
    internal static class TextEntryRules
    {
        const string EmailSpecials = "!#$%&'*+-/=?^_`{|}~.";

        /// <summary>The character to insert at <paramref name="pos"/> of <paramref name="text"/>, or '\0' if the mode rejects it.</summary>
        internal static char Validate(string mode, string text, int pos, char ch)
        {
            switch (mode)
            {
                case "Digit":
                    return char.IsDigit(ch) ? ch : '\0';
                case "Integer":
                    if (char.IsDigit(ch)) return pos == 0 && text.StartsWith("-") ? '\0' : ch;
                    return ch == '-' && pos == 0 && !text.Contains("-") ? ch : '\0';
                case "Decimal":
                    if (char.IsDigit(ch)) return pos == 0 && text.StartsWith("-") ? '\0' : ch;
                    if (ch == '-') return pos == 0 && !text.Contains("-") ? ch : '\0';
                    return (ch == '.' || ch == ',') && !text.Contains(".") && !text.Contains(",") ? ch : '\0';
                case "Alphanumeric":
                    return (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9') ? ch : '\0';
                case "Name":
                {
                    char prev = pos > 0 ? text[pos - 1] : ' ';
                    if (char.IsLetter(ch)) return prev == ' ' ? char.ToUpperInvariant(ch) : char.ToLowerInvariant(ch);
                    if (ch == ' ' || ch == '\'') return pos > 0 && char.IsLetter(prev) ? ch : '\0';
                    return '\0';
                }
                case "EmailAddress":
                    if (char.IsLetterOrDigit(ch) && ch < 128) return ch;
                    if (ch == '@') return text.Contains("@") ? '\0' : ch;
                    return EmailSpecials.IndexOf(ch) >= 0 && !(ch == '.' && pos > 0 && text[pos - 1] == '.') ? ch : '\0';
                default:
                    return ch;
            }
        }

        /// <summary>The text kept after validation, newline removal for single-line fields and the length limit.</summary>
        internal static string Filter(string mode, bool singleLine, int limit, string value)
        {
            var sb = new StringBuilder();
            foreach (char ch in value ?? "")
            {
                if (limit > 0 && sb.Length >= limit) break;
                if (singleLine && (ch == '\n' || ch == '\r')) continue;
                char c = Validate(mode, sb.ToString(), sb.Length, ch);
                if (c != '\0') sb.Append(c);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// The text entry shared by the Unity UI and TextMesh Pro input fields: validated and limited
    /// text, focus, the placeholder and the onValueChanged/onEndEdit events. The two differ in
    /// their content types, label component and extra events.
    /// </summary>
    public abstract class InputFieldBase : Selectable, IPointerClickHandler, ISubmitHandler, IUiTextEntry
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        string m_Text = "";
        Graphic m_Placeholder;
        bool m_Focused;
        OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        SubmitEvent m_OnEndEdit = new SubmitEvent();

        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public int characterLimit { get; set; }
        public bool readOnly { get; set; }
        public bool isFocused => m_Focused;
        public abstract bool multiLine { get; }

        /// <summary>The name of the validation mode the text is checked with (TextEntryRules).</summary>
        protected abstract string ValidationMode { get; }

        protected abstract bool IsPassword { get; }

        /// <summary>Shows the text (or its mask) in the label component.</summary>
        protected abstract void ShowLabel(string shown);

        /// <summary>The graphic shown while the text is empty.</summary>
        public Graphic placeholder { get => m_Placeholder; set { m_Placeholder = value; UpdateLabel(); } }

        /// <summary>Setting the text validates and limits it, then raises onValueChanged if it changed.</summary>
        public string text { get => m_Text; set => SetText(value, true); }

        public void SetTextWithoutNotify(string input) => SetText(input, false);

        void SetText(string value, bool sendCallback)
        {
            string v = TextEntryRules.Filter(ValidationMode, !multiLine, characterLimit, value);
            if (v == m_Text) return;
            m_Text = v;
            UpdateLabel();
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
        }

        protected void UpdateLabel()
        {
            ShowLabel(IsPassword ? new string('*', m_Text.Length) : m_Text);
            if (m_Placeholder != null) m_Placeholder.enabled = m_Text.Length == 0;
        }

        /// <summary>Starts editing (at once; Unity waits for the next frame).</summary>
        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable()) return;
            m_Focused = true;
        }

        /// <summary>Stops editing, raising onEndEdit with the text.</summary>
        public void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            Selected();
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            Deselected();
            base.OnDeselect(eventData);
        }

        /// <summary>Called when the field is selected, before editing starts.</summary>
        protected virtual void Selected() { }

        /// <summary>Called when the field is deselected, after editing ends.</summary>
        protected virtual void Deselected() { }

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

        void IUiTextEntry.EndTyping() => EndTyping();

        /// <summary>Enter: editing ends (onEndEdit).</summary>
        protected virtual void EndTyping() => DeactivateInputField();
    }

    /// <summary>A single- or multi-line text entry.</summary>
    public class InputField : InputFieldBase
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }

        ContentType m_ContentType;
        Text m_TextComponent;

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
                    case ContentType.Pin: v = CharacterValidation.Integer; it = InputType.Password; break;
                }
                characterValidation = v;
                inputType = it;
                if (value != ContentType.Standard && value != ContentType.Autocorrected) lineType = LineType.SingleLine;
            }
        }

        /// <summary>The label showing the text (password fields show asterisks).</summary>
        public Text textComponent { get => m_TextComponent; set { m_TextComponent = value; UpdateLabel(); } }

        protected override void ShowLabel(string shown)
        {
            if (m_TextComponent != null) m_TextComponent.text = shown;
        }
    }
}
