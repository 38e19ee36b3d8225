using System;
using System.Collections.Generic;
using TaskPattern;

namespace ADHD.PolyRules
{
    /// <summary>
    /// What a PolyRules stage hands the ADHD progression for its feedback: correct answers, its
    /// score, and whether it failed and is to be repeated. The session score's formula is not in
    /// this fragment.
    /// </summary>
    public class PolyRulesTaskOutput : ITaskOutput
    {
        public int CorrectCount { get; set; }
        public double TotalScore { get; set; }
        public bool FailedTask { get; set; }
        public bool ShouldRepeat { get; set; }

        public static double CalculateSessionScore(List<PolyRulesTaskOutput> taskOutputs, int totalNumExpectedRuns)
        {
            throw new NotSupportedException("PolyRulesTaskOutput.CalculateSessionScore");
        }
    }
}
