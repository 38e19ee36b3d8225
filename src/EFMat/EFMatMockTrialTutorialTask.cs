using System;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Runs a mock-trial tutorial activity as a task (a task with no trials, so builders can build
    /// it); it ends when the activity is done and reports nothing.
    /// </summary>
    public class EFMatMockTrialTutorialTask : GeneralTask
    {
        public MockTrialActivityProvider ActivityProvider { get; set; }
        public MockTrialActivityConfig ActivityConfig { get; set; }

        public override void Begin(Action<ITask> taskDone)
        {
            ActivityProvider.GetActivity().Begin(ActivityConfig, () => taskDone?.Invoke(this));
        }
    }
}
