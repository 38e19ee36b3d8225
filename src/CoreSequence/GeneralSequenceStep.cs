using System;

namespace CoreSequence
{
    /// <summary>
    /// Runs an action and finishes at once.
    /// </summary>
    public class GeneralSequenceStep : BaseSequenceStep
    {
        private readonly Action _action;

        public GeneralSequenceStep(Action action)
        {
            _action = action;
        }

        protected override void OnBegin()
        {
            _action?.Invoke();
            Finish();
        }
    }
}
