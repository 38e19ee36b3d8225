using EFMat;
using TaskPattern;

namespace Mot
{
    /// <summary>
    /// Builds one MOT phase on the scene's dots, with its dataset: a practice or remedial phase
    /// runs one block at the algorithm's first difficulty, the assessment a block per difficulty
    /// until the algorithm is done.
    /// </summary>
    public class MotTaskBuilder : EFMatTaskBuilder
    {
        public MotTask task;

        private readonly MotView _view = new MotView();

        protected override GeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder().SetAlgorithm(UseInfiniteSequenceAlgorithm());
        }

        protected override GeneralTask UseTask()
        {
            task.dataset = new MotDataset((MotTaskConfig)TaskConfig, task.isPractice);
            return task;
        }

        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController() => new MotTrialSequenceController();
        protected override GeneralTaskView UseStimulusView() => _view;
        protected override ITaskViewElements UseStimulusViewElements() => ViewElements;
        protected override GeneralTaskResponseView UseResponseView() => _view;
        protected override ITaskViewElements UseResponseViewElements() => ViewElements;
        protected override GeneralTaskTrialLogger UseTrialLogger() => new MotTrialLogger();
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new MotSummaryLogger();
        protected override GeneralTaskAccumulator UseAccumulator() => new MotAccumulator();
    }
}
