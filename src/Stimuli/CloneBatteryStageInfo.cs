namespace Stimuli
{
    /// <summary>
    /// The battery editor's choice that copies another battery's stages; the editor step behind it
    /// is not in the build.
    /// </summary>
    public class CloneBatteryStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Clone Battery";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
