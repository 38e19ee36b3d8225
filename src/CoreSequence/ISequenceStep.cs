using System;

namespace CoreSequence
{
    /// <summary>
    /// One step of a trial sequence. Begin starts it; it raises Finished once when it is done (at
    /// once or later on the player loop). Cancel stops a running step without finishing it. A step
    /// may be begun again (a tutorial sequence run twice), which starts it afresh.
    /// </summary>
    public interface ISequenceStep
    {
        bool IsRunning { get; }

        /// <summary>
        /// True once the step has finished, until it is begun again.
        /// </summary>
        bool IsFinished { get; }

        event Action<ISequenceStep> Finished;

        void Begin(SequenceContext context);

        void Cancel();
    }
}
