namespace Stimuli
{
    /// <summary>
    /// Stage of the EFMat Corsi Distractor Task screen, whose EFMatCorsiDistractorTaskModePanel is
    /// not in the build; it carries only its label.
    /// </summary>
    public class EFMatCorsiDistractorTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "EFMat Corsi Distractor Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
