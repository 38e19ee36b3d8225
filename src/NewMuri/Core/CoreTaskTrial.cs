using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Base of the trials that go on after their response (IsTrialDone false): ContinueTrial shows
    /// the trial's elements (a question after the answers) and ends with RunFinished.
    /// </summary>
    public class CoreTaskTrial : GeneralTaskTrial
    {
    }
}
