using NewMuri;

namespace MatchToSample
{
    /// <summary>
    /// The trial's answer options as buttons; the answer is the chosen option's text.
    /// </summary>
    public class MatchToSampleResponseView : SequenceChoicesResponseView
    {
        protected override string[] Options => (Config as MatchToSampleResponseViewConfig).itemConfig.trialConfig.responses;
    }
}
