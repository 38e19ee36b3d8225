using System;

namespace TaskPattern
{
    /// <summary>
    /// One trial of a task: configured by the task before each run, then run until it has an output.
    /// </summary>
    public interface ITaskTrial
    {
        void Configure(ITaskTrialConfig config);

        /// <summary>
        /// The view that shows the stimulus, or null if the trial has none.
        /// </summary>
        ITaskView StimulusView();

        /// <summary>
        /// The view that takes the response, or null if the trial has none.
        /// </summary>
        ITaskView ResponseView();

        /// <summary>
        /// Presents the views and collects the response; <paramref name="done"/> gets the trial
        /// output, <paramref name="abort"/> gets an abort requested from the response view.
        /// </summary>
        void Run(Action<ITaskTrialOutput> done, Action<AbortRequest> abort);

        /// <summary>
        /// Stops a running trial without calling back.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Dismisses the views this trial presented, then calls <paramref name="done"/>.
        /// </summary>
        void DismissViews(Action done);
    }
}
