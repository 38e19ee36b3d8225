namespace ACT.TrailMaking
{
    /// <summary>
    /// The Trail Making Demonstration stage, run by the trail making engine, which is not in the
    /// build; it carries only its label.
    /// </summary>
    public class TrailMakingDemonstrationStageInfo : TrailMakingBaseStageInfo
    {
        public override string DisplayStageTypeText => "Trail Making Demonstration";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
