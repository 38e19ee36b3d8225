/*
 * Reuses the practice builder's setup for the scripted fluency tutorial. It then swaps in the
 * tutorial task, view and sequence controller, drops logging and accumulation, and hands the
 * equation to the views directly instead of through per-trial item configuration.
 */
using System;
using CoreSequence;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Builds the scripted (old) fluency tutorial: the tutorial view plays its keyframe script,
    /// whose events drive the keypad through the tutorial sequence controller on the first practice
    /// item, with no time limit; nothing is scored or logged.
    /// </summary>
    public class EFMatFluencyTutorialTaskBuilder : EFMatFluencyPracticeTaskBuilder
    {
        /// <summary>
        /// One id per builder, given to both the task and its sequence controller so the two share
        /// a context.
        /// </summary>
        private readonly Guid _contextId = Guid.NewGuid();

        public override GeneralTask BuildTask()
        {
            var task = (EFMatFluencyTutorialTask)base.BuildTask();
            task.ContextId = _contextId;

            // The first practice item, capped by numTrialsPerPracticeBlock; with no dataset or no
            // items, a default item of zeros and no symbol is shown.
            EFMatFluencyDatasetItem item = UseItems(_taskConfig.dataset).Find(_ => true) ?? new EFMatFluencyDatasetItem();
            var itemConfig = new EFMatFluencyItemConfig { num1 = item.num1, num2 = item.num2, operation = item.operationSymbol };
            var timing = _taskConfig.TimingConfig as EFMatFluencyTimingConfig;
            // The trial gets only timing; the equation goes straight into both views' configs.
            task.Trial.Configure(new EFMatFluencyTrialConfig { timingConfig = timing });
            (task.Trial.StimulusView() as EFMatFluencyStimulusView).SetConfig(new EFMatFluencyStimulusViewConfig { timingConfig = timing, itemConfig = itemConfig });
            (task.Trial.ResponseView() as EFMatFluencyResponseView).SetConfig(new EFMatFluencyResponseViewConfig { timingConfig = timing, itemConfig = itemConfig });
            return task;
        }

        protected override GeneralTaskBuilder BaseBuilder()
        {
            // Replaces the base's algorithm, which is sized to the item count, so the item list
            // does not bound how many trials run.
            return base.BaseBuilder().SetAlgorithm(UseInfiniteSequenceAlgorithm()).SetAlgorithmConfig(null);
        }

        protected override GeneralTask UseTask() => new EFMatFluencyTutorialTask();
        protected override GeneralTaskView UseTaskView() => new EFMatFluencyTutorialView();
        protected override ITaskViewElements UseTaskViewElements() => _viewElements.tutorialViewElements;
        protected override GeneralTrialSequenceController UseTrialSequenceController() => new EFMatFluencyTutorialTrialSequenceController(_contextId);
        protected override GeneralTaskTrialLogger UseTrialLogger() => null;
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => null;
        protected override GeneralTaskAccumulator UseAccumulator() => null;
    }
}
