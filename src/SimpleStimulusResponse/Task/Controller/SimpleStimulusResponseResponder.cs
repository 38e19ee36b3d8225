using SimpleStimulusResponse.Task.Timing;
using TaskPattern;

namespace SimpleStimulusResponse.Task.Controller
{
    /// <summary>
    /// Waits for the answer, and when trials can time out, for no longer than the time to respond.
    /// </summary>
    public class SimpleStimulusResponseResponder : GeneralTaskResponder
    {
        protected override bool CanTimeout() => (Config?.timingConfig as SimpleStimulusResponseTaskTimingConfig)?.canTrialTimeout ?? false;
    }
}
