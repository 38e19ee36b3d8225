using Stimuli;

namespace ACT.Drawing
{
    /// <summary>
    /// Base of the drawing stages; the stages and their engine are not in the build.
    /// </summary>
    public abstract class DrawingBaseStageInfo : GeneralBatteryStageInfo
    {
    }
}
