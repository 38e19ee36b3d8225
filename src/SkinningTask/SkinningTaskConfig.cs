using NewMuri;
using TaskPattern;

namespace SkinningTask
{
    /// <summary>
    /// The skinning task's settings: seconds of feedback and the feedback look.
    /// </summary>
    public class SkinningTaskConfig : ITaskConfig
    {
        public SkinningTaskBuilderConfig BuilderConfig;
        public float FeedbackDuration;
        public MuriFeedbackSettings FeedbackSettings;
    }
}
