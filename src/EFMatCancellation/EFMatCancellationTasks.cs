/*
 * Fills one task list in run order and, beside it, AssessmentTasks, which the controller reads
 * once all tasks are done to sum the assessments' scores. BuildTasks picks the blocks from the
 * task-only choice or the enable flags, BuildBlock picks their phases in practice, remedial,
 * assessment order, and Build makes each task with a new builder and appends it, so the list's
 * order is the order of the calls. TaskConfig and ViewElements must be set before BuildTasks.
 */
using System.Collections.Generic;
using EFMat;
using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// Builds the cancellation phases in run order: for the dog (A), cat (B) and mixed blocks (the
    /// letters set runs the dog block's settings on letters), practice, remedial (only with
    /// practice) and assessment as the config enables them; a task-only choice builds just its
    /// block's practice, practice and remedial, or assessment.
    /// </summary>
    public class EFMatCancellationTasks : IEFMatTasksBuilder
    {
        private List<ITask> _tasks;

        public EFMatCancellationTaskConfig TaskConfig { get; set; }
        public EFMatCancellationTaskControllerViewElements ViewElements { protected get; set; }

        public List<GeneralTask> AssessmentTasks { get; } = new List<GeneralTask>();

        public List<ITask> Tasks => _tasks;

        /// <summary>
        /// 0 before the first BuildTasks, while the list is still null.
        /// </summary>
        public int Count => _tasks?.Count ?? 0;

        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            // Cleared along with the task list, so a second BuildTasks starts over instead of
            // leaving earlier assessments in the totals.
            AssessmentTasks.Clear();
            var config = TaskConfig;
            var letters = config.stimSetType == EFMatCancellationTaskConfig.StimSetType.Letters;
            // Under the letters set the dog slot runs the Letters block, which also turns the dog
            // task-only choices into letter phases.
            var dogs = letters ? EFMatCancellationTaskBuilder.Block.Letters : EFMatCancellationTaskBuilder.Block.Dogs;

            switch (config.taskOnlyType)
            {
                case EFMatCancellationTaskConfig.TaskOnlyType.None:
                    BuildBlock(dogs, config.enableDogPractice, config.enableDogRemedial, config.enableDogAssessment);
                    // With letters only the first block runs; cats and mixed are skipped even when
                    // their flags are set.
                    if (!letters)
                    {
                        BuildBlock(EFMatCancellationTaskBuilder.Block.Cats, config.enableCatPractice, config.enableCatRemedial, config.enableCatAssessment);
                        BuildBlock(EFMatCancellationTaskBuilder.Block.Mixed, config.enableMixedPractice, config.enableMixedRemedial, config.enableMixedAssessment);
                    }
                    break;
                // Each task-only choice ignores the enable flags; a value outside these cases
                // builds no task and leaves both lists empty.
                case EFMatCancellationTaskConfig.TaskOnlyType.DogPractice: BuildBlock(dogs, true, false, false); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.DogPracticeAndRemedial: BuildBlock(dogs, true, true, false); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.DogAssessment: BuildBlock(dogs, false, false, true); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.CatPractice: BuildBlock(EFMatCancellationTaskBuilder.Block.Cats, true, false, false); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.CatPracticeAndRemedial: BuildBlock(EFMatCancellationTaskBuilder.Block.Cats, true, true, false); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.CatAssessment: BuildBlock(EFMatCancellationTaskBuilder.Block.Cats, false, false, true); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.DogsAndCatsPractice: BuildBlock(EFMatCancellationTaskBuilder.Block.Mixed, true, false, false); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.DogsAndCatsPracticeAndRemedial: BuildBlock(EFMatCancellationTaskBuilder.Block.Mixed, true, true, false); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.DogsAndCatsAssessment: BuildBlock(EFMatCancellationTaskBuilder.Block.Mixed, false, false, true); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.LetterPractice: BuildBlock(EFMatCancellationTaskBuilder.Block.Letters, true, false, false); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.LetterPracticeAndRemedial: BuildBlock(EFMatCancellationTaskBuilder.Block.Letters, true, true, false); break;
                case EFMatCancellationTaskConfig.TaskOnlyType.LetterAssessment: BuildBlock(EFMatCancellationTaskBuilder.Block.Letters, false, false, true); break;
            }
        }

        private void BuildBlock(EFMatCancellationTaskBuilder.Block block, bool practice, bool remedial, bool assessment)
        {
            if (practice)
            {
                Build(block, EFMatCancellationTaskBuilder.Phase.Practice);
                // Remedial sits inside practice: remedial true with practice false builds no
                // remedial, so dogs with flags (false, true, true) give only the assessment.
                if (remedial)
                {
                    Build(block, EFMatCancellationTaskBuilder.Phase.Remedial);
                }
            }
            if (assessment)
            {
                // Only assessments are kept here, so practice and remedial scores never reach the
                // totals.
                AssessmentTasks.Add(Build(block, EFMatCancellationTaskBuilder.Phase.Assessment));
            }
        }

        private GeneralTask Build(EFMatCancellationTaskBuilder.Block block, EFMatCancellationTaskBuilder.Phase phase)
        {
            // Each task gets a new builder handed EFMatCloneUtil.ShallowClone(TaskConfig) rather
            // than TaskConfig itself, while every task is given the same ViewElements.
            GeneralTask task = new EFMatCancellationTaskBuilder
            {
                block = block,
                phase = phase,
                TaskConfig = EFMatCloneUtil.ShallowClone(TaskConfig),
                ViewElements = ViewElements,
            }.BuildTask();
            // Appended only after BuildTask returns, so a build that throws adds nothing to the
            // list.
            _tasks.Add(task);
            return task;
        }
    }
}
