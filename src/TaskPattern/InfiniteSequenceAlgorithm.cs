namespace TaskPattern
{
    /// <summary>
    /// Hands out trial indexes 0, 1, 2, ... without end, so the item configurator decides when the
    /// task stops. Configured with a <see cref="SimpleSequenceAlgorithmConfig"/> whose length is
    /// above 0, it stops after that many trials instead.
    /// </summary>
    public class InfiniteSequenceAlgorithm : ITaskAlgorithm
    {
        private int _nextIndex;
        private int _sequenceLength = -1;

        public void Configure(ITaskAlgorithmConfig config)
        {
            var sequenceConfig = config as SimpleSequenceAlgorithmConfig;
            _sequenceLength = (sequenceConfig != null && sequenceConfig.sequenceLength > 0) ? sequenceConfig.sequenceLength : -1;
            _nextIndex = 0;
        }

        public ITaskAlgorithmValue NextValue(ITaskTrialResult lastResult)
        {
            if (_sequenceLength >= 0 && _nextIndex >= _sequenceLength)
            {
                return null;
            }

            return new InfiniteSequenceAlgorithmValue(_nextIndex++);
        }
    }
}
