namespace Stimuli
{
    /// <summary>
    /// Stage of the Corsi Blocks screen, whose NeoCorsiBlocksEngine is not in the build; it carries
    /// only its label.
    /// </summary>
    public class CorsiBlocksStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Corsi Blocks";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
