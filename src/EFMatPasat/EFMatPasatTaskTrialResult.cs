using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// A scored PASAT trial: the number heard before, the number heard, their sum (the right
    /// answer), the answer given (-1 for none) and the times (Epoch milliseconds; -1 without an
    /// answer).
    /// </summary>
    public class EFMatPasatTaskTrialResult : GeneralTaskTrialResult
    {
        public int previous;
        public int heard;
        public int correctAnswer;
        public int answer;
        public double presentationTime;
        public double responseTime;
        public double reactionTime;
    }
}
