namespace ACT.Drawing
{
    /// <summary>
    /// The Drawing Copy stage, run by the drawing engine, which is not in the build; it carries
    /// only its label.
    /// </summary>
    public class DrawingCopyStageInfo : DrawingBaseStageInfo
    {
        public override string DisplayStageTypeText => "Drawing Copy";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
