using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// One answered question: the trial's number in the task, the chosen choice (0 to 3, -1 when
    /// timed out), and the epoch milliseconds of the question's presentation and of the answer.
    /// </summary>
    public class CoreKnowledgeBuilderTaskTrialResult : GeneralTaskTrialResult
    {
        public int trialNum;
        public int selectedInt;
        public double presentationTime;
        public double responseTime;
    }
}
