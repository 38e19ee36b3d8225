using BGC.Parameters;
using DirectionTask.Input;

namespace DirectionTask
{
    /// <summary>
    /// Stimuli point up or down at random.
    /// </summary>
    [PropertyChoiceTitle("Up/Down Random", "UpDownRandom")]
    public class UpDownRandomStimulusDirection : CommonPropertyGroup, IStimulusDirection
    {
        public DirectionMode DirectionMode => DirectionMode.UpDown;
    }
}
