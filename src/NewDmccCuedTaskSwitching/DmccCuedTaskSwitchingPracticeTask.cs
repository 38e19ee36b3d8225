using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// Practice run of each round (practice, practice2, practice3). It scores trials like the base
    /// task and reports the practice failed, as the old folder's practice tasks do (their miss
    /// count is never below zero), so the remedial phase of its round, if enabled, follows.
    /// </summary>
    public class DmccCuedTaskSwitchingPracticeTask : DmccCuedTaskSwitchingTask, IPracticeTask, IAbortablePracticeTask
    {
        public override ITaskOutput TaskOutput()
        {
            return new EFMat.EFMatTaskOutput { failedPractice = true };
        }
    }
}
