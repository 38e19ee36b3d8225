/*
 * Set on each trial's stimulus view by the task: the shared current-trial item config, the phase
 * timing and the stimulus options.
 */
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using TaskPattern;

namespace MatchToSample
{
    public class MatchToSampleStimulusViewConfig : ITaskViewConfig
    {
        public MatchToSampleItemConfig itemConfig;
        public MatchToSampleTimingConfig timingConfig;
        public ISimpleStimulusResponseStimulusOptions stimulusOptions;
    }
}
