using System;

namespace TaskPattern
{
    /// <summary>
    /// Holds the task's own view (the screen around the trials), presented when the task begins and
    /// dismissed when it ends.
    /// </summary>
    public class GeneralTaskViewPresenter
    {
        public GeneralTaskViewPresenter(GeneralTaskView taskView)
        {
            TaskView = taskView;
        }

        public GeneralTaskView TaskView { get; }

        public void Present(Action done)
        {
            if (TaskView == null)
            {
                done?.Invoke();
                return;
            }

            TaskView.Present(_ => done?.Invoke());
        }

        public void Dismiss(Action done)
        {
            if (TaskView == null)
            {
                done?.Invoke();
                return;
            }

            TaskView.Dismiss(_ => done?.Invoke());
        }
    }
}
