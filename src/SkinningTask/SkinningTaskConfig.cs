using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace SkinningTask
{
    /// <summary>
    /// The skinning task's settings: the logging metadata, seconds of feedback and the feedback look.
    /// </summary>
    public class SkinningTaskConfig : ITaskConfig
    {
        public SkinningTaskBuilderConfig BuilderConfig;
        public PartLoggingMeta LoggingMeta;
        public float FeedbackDuration;
        public MuriFeedbackSettings FeedbackSettings;
    }
}
