namespace CoreSequence
{
    /// <summary>
    /// An event a trial sequence sends to its views, named by Id (a base name, optionally with a
    /// numeric suffix that GeneralTaskView.ParseSequentialId splits off).
    /// </summary>
    public interface ISequenceEvent
    {
        string Id { get; }
    }
}
