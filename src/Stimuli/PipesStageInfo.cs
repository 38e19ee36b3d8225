namespace Stimuli
{
    /// <summary>
    /// Stage of the Pipes screen, whose engine is not in the build; it carries only its label.
    /// </summary>
    public class PipesStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Pipes";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
