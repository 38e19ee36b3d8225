using System;
using System.Linq;
using CoreSequence;
using EFMat;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Builds the scripted (old) Corsi tutorial: once its trial runs, the scene's tutorial script
    /// plays and each event runs the tutorial sequence of its name on the board
    /// (EFMatCorsiTutorialTrialSequenceController), with no time limit; the demonstrated sequence
    /// is the blocks the script cues. Nothing is scored or logged.
    /// </summary>
    public class EFMatCorsiTutorialTaskBuilder : EFMatCorsiBaseTaskBuilder
    {
        private readonly Guid _contextId = Guid.NewGuid();

        public override GeneralTask BuildTask()
        {
            var task = (EFMatTutorialTask)base.BuildTask();
            task.ContextId = _contextId;
            var item = new EFMatCorsiDatasetItem();
            foreach (var node in _viewElements.tutorialViewElements.tutorialSequence.Nodes)
            {
                GeneralTaskView.ParseSequentialId(node.eventName, out string name, out int block);
                if (name == "cue")
                {
                    item.sequence.Add(block);
                }
            }
            var viewConfig = new EFMatCorsiTrialViewConfig { item = item, canSelectDuplicate = _taskConfig.canSelectDuplicate };
            task.Trial.Configure(new EFMatCorsiTrialConfig { timingConfig = _taskConfig.TimingConfig as EFMatCorsiTimingConfig, item = item });
            (task.Trial.StimulusView() as GeneralTaskView).SetConfig(viewConfig);
            (task.Trial.ResponseView() as GeneralTaskView).SetConfig(viewConfig);
            return task;
        }

        protected override GeneralTask UseTask() => new EFMatTutorialTask();
        protected override GeneralTaskView UseTaskView() => new EFMatTutorialView();
        protected override ITaskViewElements UseTaskViewElements() => _viewElements.tutorialViewElements;
        protected override ITaskViewElements UseStimulusViewElements() => _viewElements.taskViewElements;
        protected override ITaskViewElements UseResponseViewElements() => _viewElements.taskViewElements;
        protected override GeneralTrialSequenceController UseTrialSequenceController() => new EFMatCorsiTutorialTrialSequenceController(_contextId);
        protected override GeneralTaskTrialLogger UseTrialLogger() => null;
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => null;
        protected override GeneralTaskAccumulator UseAccumulator() => null;
    }
}
