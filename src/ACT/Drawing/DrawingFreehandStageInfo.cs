namespace ACT.Drawing
{
    /// <summary>
    /// The Drawing Freehand stage, run by the drawing engine, which is not in the build; it carries
    /// only its label.
    /// </summary>
    public class DrawingFreehandStageInfo : DrawingBaseStageInfo
    {
        public override string DisplayStageTypeText => "Drawing Freehand";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
