using System.Collections.Generic;
using System.Linq;
using CoreSequence;
using EFMat;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Builds a fluency phase on the keypad views: the equation and keypad in the task view's
    /// areas, the trial sequence, the "MathFluency" loggers and a sequence algorithm over the
    /// phase's items (UseItems). The assessment items are the run's dataset's assessment items of
    /// the enabled operations (all when none or all operations are enabled), shuffled when the
    /// fixed set is random, at most numTrialsPerBlock of them; only the assessment has the overall
    /// timer.
    /// </summary>
    public class EFMatFluencyBaseTaskBuilder : EFMatTaskBuilder
    {
        protected new EFMatFluencyTaskConfig _taskConfig => TaskConfig as EFMatFluencyTaskConfig;
        protected new EFMatFluencyTaskControllerViewElements _viewElements => ViewElements as EFMatFluencyTaskControllerViewElements;

        protected override GeneralTaskBuilder BaseBuilder()
        {
            List<EFMatFluencyDatasetItem> items = UseItems(_taskConfig.dataset) ?? new List<EFMatFluencyDatasetItem>();
            return base.BaseBuilder()
                .SetTaskViewConfig(new EFMatFluencyTaskViewConfig { showTimer = _taskConfig.showTimer, assessmentTimer = UseAssessmentTimer() })
                .SetItemConfiguratorConfig(new EFMatFluencyItemConfiguratorConfig { items = items })
                .SetAlgorithm(new SimpleSequenceAlgorithm())
                .SetAlgorithmConfig(new SimpleSequenceAlgorithmConfig(items.Count));
        }

        protected virtual List<EFMatFluencyDatasetItem> UseItems(EFMatFluencyDataset dataset)
        {
            var symbols = new List<string>();
            if (_taskConfig.additionDataset) symbols.Add("+");
            if (_taskConfig.subtractionDataset) symbols.Add("-");
            if (_taskConfig.multiplicationDataset) symbols.Add("x");
            if (_taskConfig.divisionDataset) symbols.Add(":");

            IEnumerable<EFMatFluencyDatasetItem> items = (dataset?.assessmentItems ?? new List<EFMatFluencyDatasetItem>())
                .Where(item => _taskConfig.allOperationsDataset || symbols.Count == 0 || symbols.Contains(item.operationSymbol));
            if (_taskConfig.randomFixedDataset)
            {
                items = items.OrderBy(_ => UnityEngine.Random.value);
            }
            return items.Take(_taskConfig.numTrialsPerBlock).ToList();
        }

        protected virtual int UseAssessmentTimer()
        {
            return (_taskConfig.TimingConfig as EFMatFluencyTimingConfig)?.assessmentTimer ?? 0;
        }

        protected override GeneralTask UseTask() => new EFMatFluencyTask();
        protected override GeneralTaskView UseTaskView() => new EFMatFluencyTaskView();
        protected override ITaskViewElements UseTaskViewElements() => _viewElements.taskViewElements;
        protected override GeneralTaskTrial UseTrial() => new EFMatFluencyTaskTrial();
        protected override GeneralTrialSequenceController UseTrialSequenceController() => new EFMatFluencyTrialSequenceController();
        protected override GeneralTaskView UseStimulusView() => new EFMatFluencyStimulusView();
        protected override ITaskViewElements UseStimulusViewElements() => _viewElements.taskViewElements.stimulusViewElements;
        protected override GeneralTaskResponseView UseResponseView() => new EFMatFluencyResponseView();
        protected override ITaskViewElements UseResponseViewElements() => _viewElements.taskViewElements.responseViewElements;
        protected override GeneralTaskTrialLogger UseTrialLogger() => new EFMatFluencyTrialLogger();
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new EFMatFluencySummaryLogger();
        protected override GeneralTaskAccumulator UseAccumulator() => new EFMatFluencyAccumulator();
        protected override ITaskItemConfigurator UseItemConfigurator() => new EFMatFluencyItemConfigurator();
    }
}
