namespace CoreSequence
{
    /// <summary>
    /// A trial config that knows its one correct response, or that no response (a timeout) is
    /// correct; tutorial controllers answer with it.
    /// </summary>
    public interface ISingleCorrectResponseProvider<T>
    {
        T CorrectResponse { get; }

        bool CorrectTimeOut { get; }
    }
}
