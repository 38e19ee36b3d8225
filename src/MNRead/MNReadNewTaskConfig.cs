namespace MNRead
{
    /// <summary>
    /// The old MNRead task's settings: which phases run and their timing.
    /// </summary>
    public class MNReadNewTaskConfig
    {
        public bool enableTutorial;
        public bool enableAssessment;
        public MNReadNewTimingConfig TimingConfig;
    }
}
