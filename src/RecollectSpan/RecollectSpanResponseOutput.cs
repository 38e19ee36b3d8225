using TaskPattern;

namespace RecollectSpan
{
    /// <summary>
    /// A span answer: the items tapped, in order, the backspaces used, and whether the answer time
    /// ran out.
    /// </summary>
    public class RecollectSpanResponseOutput : GeneralTaskResponseOutput
    {
        public string response;
        public int backspaces;
        public bool timedOut;
    }
}
