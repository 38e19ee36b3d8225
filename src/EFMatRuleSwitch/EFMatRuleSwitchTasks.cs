/*
 * BuildTasks replaces the task list, puts one data source made from the accessor's datasets on
 * TaskConfig, then adds phases through Build. Build hands each builder that same data source, a
 * config from EFMatCloneUtil.ShallowClone and the view elements before calling BuildTask.
 * TaskConfig and ViewElements are set before BuildTasks; a null DataAccessor gives the data source
 * null datasets. Until the first build Tasks is null and Count is 0.
 */
using System.Collections.Generic;
using EFMat;
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Builds the rule-switch phases in run order: the colour block on letters (practice, remedial,
    /// assessment of colorAssessmentSets trials), the shape block on numbers (the same with
    /// shapeAssessmentSets), then the mixed block on letters and numbers (the mock-trial tutorial
    /// when enabled, practice, remedial, and the assessment of letterNumberAssessmentSets trials),
    /// each as enabled; remedial rounds only with remedial in use. A task-only choice builds only the
    /// mixed block's part it names. The datasets come from the task data archive: "letter_practice",
    /// "letter_assessment", "number_practice", "number_assessment", "letternumber_practice" and
    /// "letternumber_assessment".
    /// </summary>
    public class EFMatRuleSwitchTasks : IEFMatTasksBuilder
    {
        private List<ITask> _tasks;

        public EFMatRuleSwitchTaskConfig TaskConfig { get; set; }
        public EFMatRuleSwitchTaskControllerViewElements ViewElements { get; set; }
        public IEFMatRuleSwitchDataAccessor DataAccessor { get; set; }

        public List<ITask> Tasks => _tasks;
        public int Count => _tasks?.Count ?? 0;

        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            var dataSource = new EFMatCongruencyDataSource();
            dataSource.Configure(new EFMatCongruencyDataSourceConfig { datasets = DataAccessor?.Datasets });
            // Set before any Build, since Build reads the data source from here.
            TaskConfig.dataSource = dataSource;

            EFMatRuleSwitchTaskConfig.TaskOnlyType only = TaskConfig.taskOnlyType;
            if (only != EFMatRuleSwitchTaskConfig.TaskOnlyType.None)
            {
                // Practice and PracticeAndRemedial both build the mixed practice; only
                // PracticeAndRemedial adds its remedial, here without checking usingRemedial.
                if (only != EFMatRuleSwitchTaskConfig.TaskOnlyType.Assessment)
                {
                    Build(new EFMatRuleSwitchPracticeLetterNumbersTaskBuilder());
                }
                if (only == EFMatRuleSwitchTaskConfig.TaskOnlyType.PracticeAndRemedial)
                {
                    Build(new EFMatRuleSwitchRemedialTaskBuilder { DatasetKey = "letternumber_practice" });
                }
                if (only == EFMatRuleSwitchTaskConfig.TaskOnlyType.Assessment)
                {
                    Build(new EFMatRuleSwitchPracticeTaskBuilder { DatasetKey = "letternumber_assessment", Count = TaskConfig.letterNumberAssessmentSets, UsePractice = false });
                }
                // A task-only run builds no colour, shape or tutorial phase.
                return;
            }

            // Take this setup: colour practice, remedial and assessment on, usingRemedial true,
            // shape assessment only, the new tutorial on and mixed practice off. It gives six
            // tasks: letter practice, its remedial, letter assessment, number assessment, the
            // mock-trial tutorial and the letternumber assessment.
            BuildBlock(new EFMatRuleSwitchPracticeLettersTaskBuilder(), "letter", TaskConfig.enableColorPractice, TaskConfig.enableColorRemedial, TaskConfig.enableColorAssessment, TaskConfig.colorAssessmentSets);
            BuildBlock(new EFMatRuleSwitchPracticeNumbersTaskBuilder(), "number", TaskConfig.enableShapePractice, TaskConfig.enableShapeRemedial, TaskConfig.enableShapeAssessment, TaskConfig.shapeAssessmentSets);
            if (TaskConfig.enableNewTutorial)
            {
                BuildMockTrialTutorial();
            }
            // The mixed assessment is always built outside a task-only run.
            BuildBlock(new EFMatRuleSwitchPracticeLetterNumbersTaskBuilder(), "letternumber", TaskConfig.enableMixedPractice, TaskConfig.enableMixedRemedial, true, TaskConfig.letterNumberAssessmentSets);
        }

        private void BuildBlock(EFMatRuleSwitchPracticeTaskBuilder practice, string key, bool enablePractice, bool enableRemedial, bool enableAssessment, int assessmentCount)
        {
            // A remedial round follows its block's practice and is never built without it.
            if (enablePractice)
            {
                Build(practice);
                if (enableRemedial && TaskConfig.usingRemedial)
                {
                    // The remedial reads the block's practice dataset, e.g. "letter_practice".
                    Build(new EFMatRuleSwitchRemedialTaskBuilder { DatasetKey = key + "_practice" });
                }
            }
            if (enableAssessment)
            {
                // Assessments reuse the practice builder with UsePractice off, reading key +
                // "_assessment" with Count set to the block's assessment size.
                Build(new EFMatRuleSwitchPracticeTaskBuilder { DatasetKey = key + "_assessment", Count = assessmentCount, UsePractice = false });
            }
        }

        private void Build(EFMatRuleSwitchPracticeTaskBuilder builder)
        {
            builder.DataSource = TaskConfig.dataSource;
            // Each phase gets its own config from the clone call, while DataSource is set on the
            // builder separately, so all phases share one data source instance.
            builder.TaskConfig = EFMatCloneUtil.ShallowClone(TaskConfig);
            builder.ViewElements = ViewElements;
            _tasks.Add(builder.BuildTask());
        }

        private void BuildMockTrialTutorial()
        {
            // The mock trial always uses the Mixed type and takes its views from ViewElements,
            // which must be non-null when the tutorial is enabled.
            _tasks.Add(new EFMatMockTrialTutorialTask
            {
                ActivityProvider = new EFMatRuleSwitchMockTrialActivityProvider(),
                ActivityConfig = new MockTrialActivityConfig
                {
                    mockTrialProvider = new EFMatRuleSwitchMockTrialProvider
                    {
                        Elements = ViewElements.mockTrialViewElements,
                        Config = new EFMatRuleSwitchMockTrialViewConfig { mockTrialType = EFMatRuleSwitchMockTrialViewConfig.MockTrialType.Mixed }
                    },
                    viewElements = ViewElements.mockTrialActivityViewElements,
                    infoViewConfig = new MockTrialInfoViewConfig { message = "Watch how the rule changes." }
                }
            });
        }
    }
}
