using SOM.Core;
using TaskPattern;

namespace SOM.Listening
{
    /// <summary>
    /// A Listening trial is correct when Continue was pressed after every clip set had been heard
    /// to its end; a timed-out trial is not.
    /// </summary>
    public class SOMListeningTaskTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(bool timedOut, SomListeningResponseOutput output)
        {
            return !timedOut && output != null && output.AllClipSetsHeard;
        }
    }
}
