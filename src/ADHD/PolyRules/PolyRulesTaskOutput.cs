using System.Collections.Generic;
using System.Linq;
using TaskPattern;

namespace ADHD.PolyRules
{
    /// <summary>
    /// What a PolyRules stage hands the ADHD progression for its feedback: correct answers, its
    /// score, and whether it failed and is to be repeated.
    /// </summary>
    public class PolyRulesTaskOutput : ITaskOutput
    {
        public int CorrectCount { get; set; }
        public double TotalScore { get; set; }
        public bool FailedTask { get; set; }
        public bool ShouldRepeat { get; set; }

        /// <summary>
        /// The average score over the session's expected runs: a run not played counts as 0.
        /// </summary>
        public static double CalculateSessionScore(List<PolyRulesTaskOutput> taskOutputs, int totalNumExpectedRuns)
        {
            return taskOutputs.Sum(x => x.TotalScore) / totalNumExpectedRuns;
        }
    }
}
