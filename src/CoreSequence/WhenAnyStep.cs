namespace CoreSequence
{
    /// <summary>
    /// Begins all its child steps together and finishes with the first of them to finish; the
    /// others are then cancelled. With no children it finishes at once.
    /// </summary>
    public class WhenAnyStep : BaseSequenceStep
    {
        private readonly ISequenceStep[] _steps;

        public WhenAnyStep(params ISequenceStep[] steps)
        {
            _steps = steps ?? new ISequenceStep[0];
        }

        protected override void OnBegin()
        {
            if (_steps.Length == 0)
            {
                Finish();
                return;
            }

            foreach (ISequenceStep step in _steps)
            {
                step.Finished += ChildFinished;
            }
            foreach (ISequenceStep step in _steps)
            {
                if (!IsRunning)
                {
                    break;
                }
                step.Begin(Context);
            }
        }

        protected override void OnEnd()
        {
            foreach (ISequenceStep step in _steps)
            {
                step.Finished -= ChildFinished;
                step.Cancel();
            }
        }

        private void ChildFinished(ISequenceStep step)
        {
            Finish();
        }
    }
}
