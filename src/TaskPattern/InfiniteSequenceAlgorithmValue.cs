namespace TaskPattern
{
    /// <summary>
    /// The position of the next trial in an <see cref="InfiniteSequenceAlgorithm"/>, counted from 0.
    /// </summary>
    public class InfiniteSequenceAlgorithmValue : ITaskAlgorithmValue
    {
        public InfiniteSequenceAlgorithmValue(int sequenceIndex)
        {
            SequenceIndex = sequenceIndex;
        }

        public int SequenceIndex { get; }
    }
}
