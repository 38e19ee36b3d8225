using System;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Runs a mock-trial tutorial activity as a task; it ends when the activity is done and
    /// reports nothing.
    /// </summary>
    public class EFMatMockTrialTutorialTask : ITask
    {
        public MockTrialActivityProvider ActivityProvider { get; set; }
        public MockTrialActivityConfig ActivityConfig { get; set; }

        public void Begin(Action<ITask> taskDone)
        {
            ActivityProvider.GetActivity().Begin(ActivityConfig, () => taskDone?.Invoke(this));
        }

        public ITaskOutput TaskOutput()
        {
            return null;
        }
    }
}
