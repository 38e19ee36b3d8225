namespace CoreSequence
{
    /// <summary>
    /// Trial sequence output holding one response (usually GetResponseStep.GetResult()).
    /// </summary>
    public class SimpleResponseTrialSequenceOutput<T> : ITrialSequenceOutput
    {
        public SequenceResponse<T> Response { get; set; }
    }
}
