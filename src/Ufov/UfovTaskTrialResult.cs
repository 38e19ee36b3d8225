using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// A scored UFOV trial: what was shown (focus, spoke, duration), what was answered (-1 for no
    /// answer), which parts were right, and the times (Epoch milliseconds).
    /// </summary>
    public class UfovTaskTrialResult : GeneralTaskTrialResult
    {
        public string focus;
        public int focusIndex;
        public int targetSpoke;
        public int presentationDurationMs;
        public int selectedFocusIndex;
        public int selectedSpoke;
        public bool focusCorrect;
        public bool spokeCorrect;
        public double presentationTime;
        public double responseTime;
        public double reactionTime;
    }
}
