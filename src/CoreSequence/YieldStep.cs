using TaskPattern;

namespace CoreSequence
{
    /// <summary>
    /// Hands the sequence to its views (OnSequenceYielded with <see cref="Key"/> and this step as
    /// the continue handle) and finishes once Continue has been called the given number of times.
    /// </summary>
    public class YieldStep : BaseSequenceStep, ISequenceContinueHandle
    {
        private readonly int _continuesNeeded;
        private int _continuesLeft;

        public YieldStep(string key, int continuesNeeded = 1)
        {
            Key = key;
            _continuesNeeded = continuesNeeded < 1 ? 1 : continuesNeeded;
        }

        public string Key { get; }

        /// <summary>
        /// Counts one continue of the running yield; ignored when it is not running.
        /// </summary>
        public void Continue()
        {
            if (IsRunning && --_continuesLeft <= 0)
            {
                Finish();
            }
        }

        protected override void OnBegin()
        {
            _continuesLeft = _continuesNeeded;
            foreach (GeneralTaskView view in Context.EventHandlers)
            {
                if (!IsRunning)
                {
                    break;
                }
                view.OnSequenceYielded(Key, this);
            }
        }
    }
}
