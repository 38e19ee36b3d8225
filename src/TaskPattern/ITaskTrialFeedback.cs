using System;

namespace TaskPattern
{
    /// <summary>
    /// A view that shows feedback after each trial and calls <c>done</c> when it has finished.
    /// </summary>
    public interface ITaskTrialFeedback
    {
        void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done);
    }
}
