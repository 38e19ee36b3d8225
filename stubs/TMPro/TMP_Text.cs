// Stand-in for TMPro.TMP_Text, TextMeshProUGUI, TextMeshPro, TMP_FontAsset and the text enums (TextMesh Pro): a label's
// string and style settings as state, SetText's numeric {n} / {n:d} placeholders, simple size estimates; nothing is drawn.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    [Flags]
    public enum FontStyles
    {
        Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32,
        Strikethrough = 64, Superscript = 128, Subscript = 256, Highlight = 512
    }

    public enum HorizontalAlignmentOptions { Left = 1, Center = 2, Right = 4, Justified = 8, Flush = 16, Geometry = 32 }

    public enum VerticalAlignmentOptions { Top = 256, Middle = 512, Bottom = 1024, Baseline = 2048, Geometry = 4096, Capline = 8192 }

    /// <summary>A horizontal option combined with a vertical one.</summary>
    public enum TextAlignmentOptions
    {
        TopLeft = 257, Top = 258, TopRight = 260, TopJustified = 264, TopFlush = 272,
        Left = 513, Center = 514, Right = 516, Justified = 520, Flush = 528,
        BottomLeft = 1025, Bottom = 1026, BottomRight = 1028, BottomJustified = 1032, BottomFlush = 1040,
        BaselineLeft = 2049, Baseline = 2050, BaselineRight = 2052,
        CaplineLeft = 8193, Capline = 8194, CaplineRight = 8196,
        Converted = 65535
    }

    public enum TextOverflowModes { Overflow, Ellipsis, Masking, Truncate, ScrollRect, Page, Linked }

    /// <summary>A font for TextMesh Pro labels.</summary>
    public class TMP_FontAsset : ScriptableObject { }

    /// <summary>Base of the TextMesh Pro labels.</summary>
    public abstract class TMP_Text : MaskableGraphic
    {
        static readonly Regex s_Tags = new Regex("<[^<>]*>");
        static readonly Regex s_Placeholder = new Regex(@"\{(\d)(?::(\d))?\}");

        protected string m_text = "";

        public virtual string text { get => m_text; set => m_text = value ?? ""; }
        public TMP_FontAsset font { get; set; }
        public float fontSize { get; set; } = 36f;
        public float fontSizeMin { get; set; } = 18f;
        public float fontSizeMax { get; set; } = 72f;
        public bool enableAutoSizing { get; set; }
        public FontStyles fontStyle { get; set; }
        public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;
        public bool richText { get; set; } = true;
        public TextOverflowModes overflowMode { get; set; }
        public bool enableWordWrapping { get; set; } = true;
        public int maxVisibleCharacters { get; set; } = 99999;
        public Vector4 margin { get; set; }

        /// <summary>The alpha of the colour.</summary>
        public float alpha
        {
            get => color.a;
            set { Color c = color; c.a = value; color = c; }
        }

        public HorizontalAlignmentOptions horizontalAlignment
        {
            get => (HorizontalAlignmentOptions)((int)alignment & 0xFF);
            set => alignment = (TextAlignmentOptions)(((int)alignment & 0xFF00) | (int)value);
        }

        public VerticalAlignmentOptions verticalAlignment
        {
            get => (VerticalAlignmentOptions)((int)alignment & 0xFF00);
            set => alignment = (TextAlignmentOptions)(((int)alignment & 0xFF) | (int)value);
        }

        public void SetText(string sourceText) => text = sourceText;
        public void SetText(string sourceText, float arg0) => text = Format(sourceText, arg0, 0f, 0f);
        public void SetText(string sourceText, float arg0, float arg1) => text = Format(sourceText, arg0, arg1, 0f);
        public void SetText(string sourceText, float arg0, float arg1, float arg2) => text = Format(sourceText, arg0, arg1, arg2);
        public void SetText(StringBuilder sourceText) => text = sourceText?.ToString();

        /// <summary>Replaces {i} with argument i rounded to a whole number and {i:d} with it to d decimals.</summary>
        static string Format(string source, float a0, float a1, float a2)
        {
            float[] args = { a0, a1, a2 };
            return s_Placeholder.Replace(source ?? "", m =>
            {
                int i = m.Groups[1].Value[0] - '0';
                if (i > 2) return m.Value;
                int decimals = m.Groups[2].Success ? m.Groups[2].Value[0] - '0' : 0;
                if (float.IsNaN(args[i]) || float.IsInfinity(args[i])) return args[i].ToString(CultureInfo.InvariantCulture);
                return Math.Round((decimal)args[i], decimals, MidpointRounding.AwayFromZero).ToString("F" + decimals, CultureInfo.InvariantCulture);
            });
        }

        /// <summary>The text without rich text tags.</summary>
        public string GetParsedText() => richText ? s_Tags.Replace(m_text, "") : m_text;

        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false) { }

        /// <summary>Estimated width of the longest line: about half the font size per visible character.</summary>
        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in GetParsedText().Split('\n')) longest = Math.Max(longest, line.Length);
                return longest * fontSize * 0.5f + margin.x + margin.z;
            }
        }

        /// <summary>Estimated height: the line count times the line height.</summary>
        public float preferredHeight => GetParsedText().Split('\n').Length * fontSize * 1.2f + margin.y + margin.w;
    }

    /// <summary>A TextMesh Pro label on a canvas.</summary>
    public class TextMeshProUGUI : TMP_Text { }

    /// <summary>A TextMesh Pro label in the world.</summary>
    public class TextMeshPro : TMP_Text { }
}
