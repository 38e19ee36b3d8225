using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The default: the stage asks for no frame rate of its own.
    /// </summary>
    [PropertyChoiceTitle("None", "NoStageTargetFrameRate")]
    public class NoStageTargetFrameRate : CommonPropertyGroup, IStageTargetFrameRate
    {
        public int TargetFrameRate => 0;
    }
}
