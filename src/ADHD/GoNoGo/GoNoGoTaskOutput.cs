using System.Collections.Generic;
using System.Linq;
using TaskPattern;

namespace ADHD.GoNoGo
{
    /// <summary>
    /// What a GoNoGo stage hands the ADHD progression for its feedback: collectibles answered
    /// right, its score, and whether it failed and is to be repeated.
    /// </summary>
    public class GoNoGoTaskOutput : ITaskOutput
    {
        public int CollectibleCorrectCount { get; set; }
        public double TotalScore { get; set; }
        public bool FailedTask { get; set; }
        public bool ShouldRepeat { get; set; }

        /// <summary>
        /// The average score over the session's runs.
        /// </summary>
        public static double CalculateSessionScore(List<GoNoGoTaskOutput> taskOutputs)
        {
            return taskOutputs.Average(x => x.TotalScore);
        }
    }
}
