using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The skip option of an instructions page: whether its Skip button is shown, and the output
    /// telling later stages whether the page was left with Skip (true) or Continue (false).
    /// </summary>
    [BoolDisplay("ShowSkipButton", "Show Skip Button", false)]
    public class InstructionsSkipCheck : CommonPropertyGroup
    {
        [DisplayInputField("ShowSkipButton")] public bool ShowSkipButton { get; set; }

        [OutputField("SkipPressed")] public bool SkipPressed { get; set; }
        [DisplayOutputFieldKey("SkipPressed")] public string SkipPressedKey { get; set; }

        public void SetSkipPressed(bool pressed)
        {
            SkipPressed = pressed;
        }
    }
}
