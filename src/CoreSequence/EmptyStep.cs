namespace CoreSequence
{
    /// <summary>
    /// Does nothing and finishes at once: a marker that another sequence can wait for
    /// (SimpleSequence.AddWaitFor), e.g. the moment the stimulus goes up.
    /// </summary>
    public class EmptyStep : BaseSequenceStep
    {
        protected override void OnBegin()
        {
            Finish();
        }
    }
}
