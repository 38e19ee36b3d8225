namespace CoreSequence
{
    /// <summary>
    /// Ends the trial: the controller stops every sequence and hands back its output.
    /// </summary>
    public class EndStep : BaseSequenceStep
    {
        protected override void OnBegin()
        {
            Finish();
            Context?.EndTrial();
        }
    }
}
