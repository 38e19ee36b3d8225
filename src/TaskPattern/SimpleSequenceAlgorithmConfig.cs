namespace TaskPattern
{
    /// <summary>
    /// Length of a fixed sequence of trials, e.g. the size of a practice dataset.
    /// </summary>
    public class SimpleSequenceAlgorithmConfig : ITaskAlgorithmConfig
    {
        public SimpleSequenceAlgorithmConfig()
        {
        }

        public SimpleSequenceAlgorithmConfig(int sequenceLength)
        {
            this.sequenceLength = sequenceLength;
        }

        public int sequenceLength;
    }
}
