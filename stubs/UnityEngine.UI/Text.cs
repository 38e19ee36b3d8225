// Stand-in for UnityEngine.UI.Text (Unity UI): the legacy UI label's string, font and layout settings as state;
// nothing is drawn.
namespace UnityEngine.UI
{
    /// <summary>A label showing <see cref="text"/>.</summary>
    public class Text : MaskableGraphic
    {
        string m_Text = "";

        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
    }
}
