using System;
using CoreSequence;

namespace TaskPattern
{
    /// <summary>
    /// Runs a trial as timed sequences instead of a responder: a trial given one of these presents
    /// its views, then hands them to the runner and waits for its output.
    /// </summary>
    public interface ITrialSequenceRunner
    {
        /// <summary>
        /// Runs the sequences of one trial and calls <paramref name="done"/> once with their output.
        /// </summary>
        void RunSequences(ITaskTrialConfig trialConfig, GeneralTaskView stimulusView, GeneralTaskResponseView responseView, Action<ITrialSequenceOutput> done);

        /// <summary>
        /// Stops running sequences without calling back.
        /// </summary>
        void CancelSequences();
    }
}
