using System;
using System.Collections.Generic;

namespace CoreSequence
{
    /// <summary>
    /// Trial sequence controller for scripted tutorials: its sequences are named actions that run
    /// only when the tutorial script asks for them by name (RunSequence), in any order and as often
    /// as needed. The trial ends at an end step (or aborts at an abort step). While a trial runs,
    /// the controller can be found by the context id of its stage (ForContext).
    /// </summary>
    public abstract class GeneralTutorialSequenceController : GeneralTrialSequenceController
    {
        private static readonly Dictionary<Guid, GeneralTutorialSequenceController> runningControllers =
            new Dictionary<Guid, GeneralTutorialSequenceController>();

        protected GeneralTutorialSequenceController(Guid contextId)
        {
            ContextId = contextId;
        }

        public Guid ContextId { get; }

        /// <summary>
        /// The tutorial controller running a trial for <paramref name="contextId"/>, or null.
        /// </summary>
        public static GeneralTutorialSequenceController ForContext(Guid contextId)
        {
            return runningControllers.TryGetValue(contextId, out GeneralTutorialSequenceController controller) ? controller : null;
        }

        /// <summary>
        /// Runs the sequence named <paramref name="id"/> of the current trial; <paramref name="done"/>
        /// is called when it finishes. A sequence already running goes on undisturbed. False when no
        /// trial runs or no sequence has that name.
        /// </summary>
        public bool RunSequence(string id, Action done = null)
        {
            if (!IsTrialRunning)
            {
                return false;
            }

            foreach (ITrialSequence sequence in Sequences)
            {
                if (sequence.Id == id)
                {
                    if (!sequence.IsRunning)
                    {
                        sequence.Run(this, _ => done?.Invoke());
                    }
                    return true;
                }
            }
            return false;
        }

        protected override void StartSequences()
        {
            runningControllers[ContextId] = this;
        }

        protected override void TrialStopped()
        {
            if (ForContext(ContextId) == this)
            {
                runningControllers.Remove(ContextId);
            }
        }
    }
}
