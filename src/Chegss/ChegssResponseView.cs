using NewMuri;

namespace Chegss
{
    /// <summary>
    /// The trial's answer options as buttons; the answer is the chosen option's text.
    /// </summary>
    public class ChegssResponseView : SequenceChoicesResponseView
    {
        protected override string[] Options => (Config as ChegssResponseViewConfig).itemConfig.trialConfig.responses;
    }
}
