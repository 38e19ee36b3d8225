/*
 * Assembles a rule-switch phase for the shared builder. BaseBuilder fetches the dataset through
 * UseDataset, caps the trial count, and installs an item configurator and a simple sequence
 * algorithm sized to that count. The Use overrides choose the views, loggers and accumulator.
 * UsePractice switches between the mixed practice task with a feedback view and the plain task
 * with a plain stimulus view. Subclasses override UseTask or UseDataset to change the task or
 * where the data comes from.
 */
using System;
using CoreSequence;
using EFMat;
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Builds a rule-switch phase on the scene's stimulus and answer areas, with the phase's dataset
    /// (UseDataset; DatasetKey, at most Count trials) and a sequence algorithm over it. As a
    /// practice builder it gives the practice task and the stimulus view with feedback;
    /// UsePractice false gives the assessment's plain ones.
    /// </summary>
    public class EFMatRuleSwitchPracticeTaskBuilder : EFMatTaskBuilder
    {
        public string DatasetKey { get; set; }
        public int Count { get; set; }
        public bool UsePractice { get; set; } = true;

        /// <summary>
        /// These hide the base members of the same name with typed casts. The as cast yields null
        /// for config or elements of another type, and that null fails on first use.
        /// </summary>
        protected new EFMatRuleSwitchTaskConfig _taskConfig => TaskConfig as EFMatRuleSwitchTaskConfig;
        protected new EFMatRuleSwitchTaskControllerViewElements _viewElements => ViewElements as EFMatRuleSwitchTaskControllerViewElements;

        protected override GeneralTaskBuilder BaseBuilder()
        {
            EFMatCongruencyDataset dataset = UseDataset(_taskConfig.dataSource);
            // A Count of 0 or less means the whole dataset; otherwise the count is capped at the
            // dataset's size. Example: Count 20 over 12 items gives 12, and Count 5 gives 5.
            int count = Count > 0 ? Math.Min(Count, dataset.items.Count) : dataset.items.Count;
            // The same count goes to both the item configurator and the algorithm config, so both
            // work with the same trial total.
            return base.BaseBuilder()
                .SetItemConfigurator(new EFMatRuleSwitchLetterNumberItemConfigurator())
                .SetItemConfiguratorConfig(new EFMatRuleSwitchItemConfiguratorConfig { dataset = dataset, count = count })
                .SetAlgorithm(new SimpleSequenceAlgorithm())
                .SetAlgorithmConfig(new SimpleSequenceAlgorithmConfig(count));
        }

        /// <summary>
        /// Virtual so a subclass can supply its dataset another way; the base version looks it up
        /// by DatasetKey.
        /// </summary>
        protected virtual EFMatCongruencyDataset UseDataset(EFMatCongruencyDataSource dataSource)
        {
            return dataSource.DatasetWithKey(DatasetKey);
        }

        protected override GeneralTask UseTask() => UsePractice ? new EFMatRuleSwitchPracticeMixedTask() : new EFMatRuleSwitchTask();
        protected override GeneralTaskView UseTaskView() => new EFMatCongruencyTaskView();
        protected override ITaskViewElements UseTaskViewElements() => _viewElements.taskViewElements;
        protected override GeneralTaskTrial UseTrial() => new GeneralTaskTrial();
        protected override GeneralTrialSequenceController UseTrialSequenceController() => new EFMatRuleSwitchTrialSequenceController();
        protected override ITaskViewElements UseStimulusViewElements() => _viewElements.stimulusViewElements;
        protected override GeneralTaskResponseView UseResponseView() => new EFMatRuleSwitchResponseView();
        protected override ITaskViewElements UseResponseViewElements() => _viewElements.responseViewElements;
        protected override GeneralTaskTrialLogger UseTrialLogger() => new EFMatRuleSwitchLetterNumberTrialLogger();
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new EFMatRuleSwitchLetterNumberSummaryLogger();
        protected override GeneralTaskAccumulator UseAccumulator() => new EFMatRuleSwitchLetterNumberAccumulator();

        protected override GeneralTaskView UseStimulusView()
        {
            // The practice view gets the feedback elements held on the task view elements, while
            // the assessment view takes none.
            return UsePractice
                ? new EFMatRuleSwitchPracticeStimulusView { practiceFeedbackElements = _viewElements.taskViewElements.practiceFeedbackElements }
                : new EFMatRuleSwitchStimulusView();
        }
    }
}
