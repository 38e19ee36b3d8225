using System.Collections.Generic;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// A scored Corsi trial: the sequence shown, the blocks tapped, how many taps were in their
    /// right place, and the times (Epoch milliseconds; -1 without an answer).
    /// </summary>
    public class EFMatCorsiTaskTrialResult : GeneralTaskTrialResult
    {
        public List<int> sequence;
        public List<int> taps;
        public int numCorrectPositions;
        public double presentationTime;
        public double responseStartTime;
        public double responseTime;
        public double reactionTime;
    }
}
