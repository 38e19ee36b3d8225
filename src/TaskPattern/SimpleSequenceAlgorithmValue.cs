namespace TaskPattern
{
    /// <summary>
    /// The position of the next trial in a <see cref="SimpleSequenceAlgorithm"/>, counted from 0.
    /// </summary>
    public class SimpleSequenceAlgorithmValue : ITaskAlgorithmValue
    {
        public SimpleSequenceAlgorithmValue(int sequenceIndex)
        {
            SequenceIndex = sequenceIndex;
        }

        public int SequenceIndex { get; }
    }
}
