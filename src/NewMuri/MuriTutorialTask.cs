using NewMuri.Core;
using TaskPattern;

namespace NewMuri
{
    /// <summary>
    /// A tutorial phase: its pages are its instruction screens (a MuriTutorialTros), shown when it
    /// begins; it runs no trials and logs nothing.
    /// </summary>
    public class MuriTutorialTask : CoreTask
    {
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            return null;
        }

        protected override void SetupLoggers()
        {
        }

        protected override void FinalizeLoggers()
        {
        }
    }
}
