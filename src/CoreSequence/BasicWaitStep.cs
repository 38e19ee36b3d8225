namespace CoreSequence
{
    /// <summary>
    /// Waits a fixed time of game time, then finishes; zero or less finishes at once.
    /// </summary>
    public class BasicWaitStep : BaseSequenceStep
    {
        private readonly double _seconds;

        private BasicWaitStep(double seconds)
        {
            _seconds = seconds;
        }

        public static BasicWaitStep FromSeconds(double seconds)
        {
            return new BasicWaitStep(seconds);
        }

        protected override void OnBegin()
        {
            StartTimer(_seconds, Finish);
        }
    }
}
