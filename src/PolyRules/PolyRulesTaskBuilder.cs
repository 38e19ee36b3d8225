using CoreSequence;
using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// Builds a PolyRules run on the "assessment" dataset: the intro from the dataset's texts, the
    /// task screen, the response view and its timing-out responder, the item configurator, the
    /// loggers and the accumulator. The tutorial builder drops the intro and hands the trials to a
    /// sequence controller.
    /// </summary>
    public class PolyRulesTaskBuilder
    {
        public ITaskDataSource DataSource { get; set; }
        public PolyRulesTaskConfig TaskConfig { get; set; }
        public ITaskViewElements ViewElements { get; set; }

        protected PolyRulesTaskControllerViewElements _viewElements => ViewElements as PolyRulesTaskControllerViewElements;
        protected PolyRulesTaskDataset _dataset => (DataSource as PolyRulesTaskDataSource).DatasetWithKey("assessment");

        public ITask BuildTask()
        {
            PolyRulesTaskBuilderConfig builderConfig = TaskConfig.BuilderConfig;
            return new GeneralTaskBuilder()
                .SetTask(new PolyRulesTask { Intro = UseTaskIntro() })
                .SetTaskConfig(TaskConfig)
                .SetTaskView(new PolyRulesTaskView(), _viewElements.TaskViewElements)
                .SetResponseView(new PolyRulesTaskResponseView(), _viewElements.TaskViewElements)
                .SetResponder(new PolyRulesTaskResponder())
                .SetResponderConfig(new PolyRulesTaskResponderConfig { timingConfig = TaskConfig.TimingConfig })
                .SetTrialSequenceRunner(UseTrialSequenceController())
                .SetTrialLogger(new PolyRulesTaskTrialLogger(builderConfig.StageInfo, builderConfig.AssessmentInfo, builderConfig.ScriptContext))
                .SetSummaryLogger(new PolyRulesTaskSummaryLogger(builderConfig.StageInfo, builderConfig.AssessmentInfo, builderConfig.ScriptContext))
                .SetAccumulator(new PolyRulesTaskAccumulator())
                .SetItemConfigurator(new PolyRulesTaskItemConfigurator())
                .SetItemConfiguratorConfig(new PolyRulesTaskItemConfiguratorConfig { TimingConfig = TaskConfig.TimingConfig, Dataset = _dataset })
                .Build(builderConfig);
        }

        protected virtual ITaskActivity UseTaskIntro()
        {
            return new PolyRulesTaskIntro(_viewElements.TaskViewElements.introViewElements,
                new PolyRulesTaskIntroViewConfig { text1 = _dataset.IntroText1, text2 = _dataset.IntroText2 });
        }

        /// <summary>
        /// None: the responder takes the answers.
        /// </summary>
        protected virtual GeneralTrialSequenceController UseTrialSequenceController()
        {
            return null;
        }
    }
}
