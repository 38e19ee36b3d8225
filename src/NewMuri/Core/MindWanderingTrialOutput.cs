using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// A trial's output with its mind-wandering reply: when the question was shown and answered
    /// (Epoch milliseconds, 0 when it was not shown) and the number chosen.
    /// </summary>
    public class MindWanderingTrialOutput : GeneralTaskTrialOutput
    {
        public double startTime;
        public double endTime;
        public int selectedNum = -1;
    }
}
