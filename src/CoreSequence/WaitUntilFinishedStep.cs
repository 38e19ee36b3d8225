namespace CoreSequence
{
    /// <summary>
    /// Waits until another step (usually in another sequence) has finished; finishes at once if it
    /// already has. Cancelling this step leaves the other step alone.
    /// </summary>
    public class WaitUntilFinishedStep : BaseSequenceStep
    {
        private readonly ISequenceStep _target;

        public WaitUntilFinishedStep(ISequenceStep target)
        {
            _target = target;
        }

        protected override void OnBegin()
        {
            if (_target == null || _target.IsFinished)
            {
                Finish();
                return;
            }
            _target.Finished += TargetFinished;
        }

        protected override void OnEnd()
        {
            if (_target != null)
            {
                _target.Finished -= TargetFinished;
            }
        }

        private void TargetFinished(ISequenceStep target)
        {
            Finish();
        }
    }
}
