namespace ACT.TrailMaking
{
    /// <summary>
    /// The Trail Making Instructions stage, run by the trail making engine, which is not in the
    /// build; it carries only its label.
    /// </summary>
    public class TrailMakingInstructionsStageInfo : TrailMakingBaseStageInfo
    {
        public override string DisplayStageTypeText => "Trail Making Instructions";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
