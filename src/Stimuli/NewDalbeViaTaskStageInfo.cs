namespace Stimuli
{
    /// <summary>
    /// Stage of the New DalbeVia Task scene, whose entry point is not in the build; it carries only
    /// its label.
    /// </summary>
    public class NewDalbeViaTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New DalbeVia Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
