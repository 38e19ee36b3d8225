namespace CoreSequence
{
    /// <summary>
    /// Handed to a view when a sequence yields; the sequence resumes when the view calls Continue.
    /// </summary>
    public interface ISequenceContinueHandle
    {
        void Continue();
    }
}
