namespace CoreSequence
{
    /// <summary>
    /// Stops the trial and asks the running task to abort, giving <see cref="Reason"/>.
    /// </summary>
    public class AbortStep : BaseSequenceStep
    {
        public AbortStep(string reason)
        {
            Reason = reason;
        }

        public string Reason { get; }

        protected override void OnBegin()
        {
            Finish();
            Context?.AbortTask(Reason);
        }
    }
}
