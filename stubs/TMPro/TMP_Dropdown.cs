// Stand-in for TMPro.TMP_Dropdown (TextMesh Pro): a list of options and the chosen index, raising onValueChanged and
// showing the chosen option in the caption; the pop-up list is not built, UiInput.Choose picks an option instead.
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>A TextMesh Pro drop-down list of text/image options.</summary>
    public class TMP_Dropdown : DropdownBase
    {
        public TMP_Text captionText { get; set; }
        public TMP_Text itemText { get; set; }

        protected override void ShowCaptionText(string text)
        {
            if (captionText != null) captionText.text = text;
        }
    }
}
