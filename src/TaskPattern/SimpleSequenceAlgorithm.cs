namespace TaskPattern
{
    /// <summary>
    /// Hands out trial indexes 0 to length - 1 from its <see cref="SimpleSequenceAlgorithmConfig"/>,
    /// then ends the task.
    /// </summary>
    public class SimpleSequenceAlgorithm : ITaskAlgorithm
    {
        private int _sequenceLength;
        private int _nextIndex;
        private SimpleSequenceAlgorithmValue _value;

        public void Configure(ITaskAlgorithmConfig config)
        {
            _sequenceLength = (config as SimpleSequenceAlgorithmConfig)?.sequenceLength ?? 0;
            _nextIndex = 0;
            _value = null;
        }

        public ITaskAlgorithmValue NextValue(ITaskTrialResult lastResult)
        {
            if (_nextIndex >= _sequenceLength)
            {
                _value = null;
                return null;
            }

            _value = new SimpleSequenceAlgorithmValue(_nextIndex++);
            return _value;
        }

        /// <summary>
        /// The value last handed out, without moving on; null before the first trial and after the
        /// end.
        /// </summary>
        public SimpleSequenceAlgorithmValue GetValue()
        {
            return _value;
        }
    }
}
