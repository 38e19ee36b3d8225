using System.Collections.Generic;
using TaskPattern;

namespace CoreSequence
{
    /// <summary>
    /// What a running step may reach: the views that receive the sequence's events, and the
    /// controller running the trial (to end the trial or abort the task).
    /// </summary>
    public sealed class SequenceContext
    {
        private readonly GeneralTrialSequenceController _controller;

        internal SequenceContext(IReadOnlyList<GeneralTaskView> eventHandlers, GeneralTrialSequenceController controller)
        {
            EventHandlers = eventHandlers;
            _controller = controller;
        }

        /// <summary>
        /// The views added with SimpleSequence.AddEventHandler, in the order added.
        /// </summary>
        public IReadOnlyList<GeneralTaskView> EventHandlers { get; }

        /// <summary>
        /// Ends the trial now with the controller's output; the other sequences are stopped.
        /// </summary>
        public void EndTrial()
        {
            _controller?.EndTrial();
        }

        /// <summary>
        /// Stops the trial and asks the running task to abort with <paramref name="reason"/>.
        /// </summary>
        public void AbortTask(string reason)
        {
            _controller?.AbortTask(reason);
        }
    }
}
