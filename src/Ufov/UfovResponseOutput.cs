using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// The answer of a UFOV trial: the chosen focus and spoke (-1 when not chosen) and when the
    /// answer was complete (Epoch milliseconds).
    /// </summary>
    public class UfovResponseOutput : GeneralTaskResponseOutput
    {
        public int focusIndex = -1;
        public int spokeIndex = -1;
        public double responseTime;
    }
}
