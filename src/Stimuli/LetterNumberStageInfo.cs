namespace Stimuli
{
    /// <summary>
    /// Stage of the Letter Number Span screen, whose LetterNumberSpanEngine is not in the build; it
    /// carries only its label.
    /// </summary>
    public class LetterNumberStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Letter Number Span";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
