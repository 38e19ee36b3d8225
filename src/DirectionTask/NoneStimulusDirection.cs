using BGC.Parameters;
using DirectionTask.Input;

namespace DirectionTask
{
    /// <summary>
    /// The stimuli have no direction (the voice tasks).
    /// </summary>
    [PropertyChoiceTitle("None", "NoneDirection")]
    public class NoneStimulusDirection : CommonPropertyGroup, IStimulusDirection
    {
        public DirectionMode DirectionMode => DirectionMode.None;
    }
}
