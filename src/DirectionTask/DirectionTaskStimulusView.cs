using BGC.Audio;
using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// Plays the trial's sound, a second long sweep in its direction (a silent clip of that length,
    /// captioned with its name); presenting is done when it has played.
    /// </summary>
    public class DirectionTaskStimulusView : GeneralTaskView
    {
        private DirectionTaskStimulusViewElements _elements => Elements as DirectionTaskStimulusViewElements;

        protected override bool DoPresent()
        {
            var config = (DirectionTaskStimulusViewConfig)Config;
            _elements.soundText.text = "sweep " + config.direction;
            _elements.clipPlayer.PlayStream(new SampleStream(new float[44100], 1, 44100), callback: () =>
            {
                _elements.soundText.text = "";
                PresentDone();
            });
            return true;
        }
    }
}
