using NewMuri;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;

namespace MatchToSample
{
    /// <summary>
    /// The current trial's answer options and the phase's answer settings.
    /// </summary>
    public class MatchToSampleResponseViewConfig : SequenceChoicesResponseViewConfig
    {
        public MatchToSampleItemConfig itemConfig;
        public MatchToSampleTimingConfig timingConfig;
        public MuriFeedbackSettings feedbackSettings;
        public bool useFeedbackContinueButton;
        public ISimpleStimulusResponseResponseOptions responseOptions;
    }
}
