namespace CoreSequence
{
    /// <summary>
    /// What a trial sequence controller hands back when its sequences have finished.
    /// </summary>
    public interface ITrialSequenceOutput
    {
    }
}
