using NewMuri.Core;
using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// One phase's settings: its dataset, the quiz screen's strings, the answer time, and the
    /// errors at which practice sends the participant to the remedial round.
    /// </summary>
    public class CoreKnowledgeBuilderTaskConfig : ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public CoreKnowledgeBuilderDataset dataset;
        public CoreKnowledgeBuilderStimulusSet stimulusSet;
        public ICoreKnowledgeBuilderDataAccessor data;
        public bool enablePractice;
        public bool enableRemedial;
        public bool enableAssessment;
        public int practiceErrorsForRemedial;
        public int practiceQuestions;
        public int rounds;
        public int questionsPerRound;
        public int startingLevel;
        public double passThreshold;
        public double failThreshold;
        public ITaskTimingConfig TimingConfig { get; set; }
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
    }
}
