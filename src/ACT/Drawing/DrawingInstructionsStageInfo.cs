namespace ACT.Drawing
{
    /// <summary>
    /// The Drawing Instructions stage, run by the drawing engine, which is not in the build; it
    /// carries only its label.
    /// </summary>
    public class DrawingInstructionsStageInfo : DrawingBaseStageInfo
    {
        public override string DisplayStageTypeText => "Drawing Instructions";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
