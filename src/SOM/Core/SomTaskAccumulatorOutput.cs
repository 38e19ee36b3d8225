using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// Trial counts of one run of a MART or Listening task.
    /// </summary>
    public class SomTaskAccumulatorOutput : ITaskAccumulatorOutput
    {
        public int numTrials;
        public int numCorrectTrials;
        public int numIncorrectTrials;
        public int numTimedOut;
    }
}
