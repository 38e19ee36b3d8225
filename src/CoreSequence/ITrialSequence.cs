using System;

namespace CoreSequence
{
    /// <summary>
    /// A named run of steps that a trial sequence controller starts; sequences of one trial run side
    /// by side and wait on each other's steps.
    /// </summary>
    public interface ITrialSequence
    {
        string Id { get; }

        bool IsRunning { get; }

        /// <summary>
        /// Runs the steps in order and calls <paramref name="done"/> after the last one; a cancelled
        /// run never calls back.
        /// </summary>
        void Run(GeneralTrialSequenceController controller, Action<ITrialSequence> done);

        void Cancel();
    }
}
