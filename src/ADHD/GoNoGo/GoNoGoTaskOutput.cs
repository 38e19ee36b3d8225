using System;
using System.Collections.Generic;
using TaskPattern;

namespace ADHD.GoNoGo
{
    /// <summary>
    /// What a GoNoGo stage hands the ADHD progression for its feedback: collectibles answered
    /// right, its score, and whether it failed and is to be repeated. The session score's formula
    /// is not in this fragment.
    /// </summary>
    public class GoNoGoTaskOutput : ITaskOutput
    {
        public int CollectibleCorrectCount { get; set; }
        public double TotalScore { get; set; }
        public bool FailedTask { get; set; }
        public bool ShouldRepeat { get; set; }

        public static double CalculateSessionScore(List<GoNoGoTaskOutput> taskOutputs)
        {
            throw new NotSupportedException("GoNoGoTaskOutput.CalculateSessionScore");
        }
    }
}
