using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// The answer of a trial with its times in epoch ms: when the stimulus showed, when the answers
    /// could be given, and when one was (0 without an answer).
    /// </summary>
    public class PolyRulesTaskResponseOutput : GeneralTaskResponseOutput
    {
        public double PresentationTime;
        public double ResponseStartTime;
        public double ResponseTime;
    }
}
