namespace ACT.TrailMaking
{
    /// <summary>
    /// The Trail Making Task stage, run by the trail making engine, which is not in the build; it
    /// carries only its label.
    /// </summary>
    public class TrailMakingTaskStageInfo : TrailMakingBaseStageInfo
    {
        public override string DisplayStageTypeText => "Trail Making Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
