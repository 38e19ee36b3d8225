using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// The GoNoGo trial: the response view runs the collectibles and navigation cues on its own
    /// clock, and each run ends with the first response. TrialNumber is the number of the
    /// collectible trial being run, 0 before the first.
    /// </summary>
    public class GoNoGoTaskTrial : GeneralTaskTrial
    {
        public int TrialNumber { get; set; }
    }
}
