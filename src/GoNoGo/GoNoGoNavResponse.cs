using System.Collections.Generic;

namespace GoNoGo
{
    /// <summary>
    /// The moves entered for one navigation stimulus (Index into the shared list), when it
    /// appeared and when its last move was made (epoch ms), -1 when none was made.
    /// </summary>
    public class GoNoGoNavResponse
    {
        public int Index;
        public List<GoNoGoDirection> Directions = new List<GoNoGoDirection>();
        public double AppearTimeEpoch;
        public double ResponseTimeEpoch;
    }
}
