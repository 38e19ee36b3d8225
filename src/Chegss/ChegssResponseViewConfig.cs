using NewMuri;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;

namespace Chegss
{
    /// <summary>
    /// The current trial's answer options and the phase's answer settings.
    /// </summary>
    public class ChegssResponseViewConfig : SequenceChoicesResponseViewConfig
    {
        public ChegssItemConfig itemConfig;
        public ChegssTimingConfig timingConfig;
        public MuriFeedbackSettings feedbackSettings;
        public bool useFeedbackContinueButton;
        public ISimpleStimulusResponseResponseOptions responseOptions;
    }
}
