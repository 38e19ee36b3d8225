using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// A scored number-line trial (also the feedback it gets): the target's tick and number, the
    /// tick answered and its number (-1 and empty for none), the distance between them as a
    /// fraction of the line (-1 for none) and the times (Epoch milliseconds; -1 without an answer).
    /// </summary>
    public class EFMatNumberLineTaskTrialResult : GeneralTaskTrialResult, ITaskTrialFeedbackProperties
    {
        public int target;
        public string label;
        public int answer;
        public string answerLabel;
        public double error;
        public double presentationTime;
        public double responseTime;
        public double reactionTime;
    }
}
