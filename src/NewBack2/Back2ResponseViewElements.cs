using NewMuri.Core;
using TaskPattern;

namespace NewBack2
{
    /// <summary>
    /// The two answer items: A for non-match (answer 0) and B for match (answer 1).
    /// </summary>
    public class Back2ResponseViewElements : CoreResponseViewElements
    {
        public GeneralTaskResponseViewElements itemA;
        public GeneralTaskResponseViewElements itemB;
    }
}
