using TaskPattern;

namespace MNRead
{
    /// <summary>
    /// The old MNRead task's timing: seconds of feedback after each sentence.
    /// </summary>
    public class MNReadNewTimingConfig : GeneralTaskTimingConfig
    {
        public float feedbackTime;
    }
}
