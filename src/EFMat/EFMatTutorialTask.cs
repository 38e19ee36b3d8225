using System;
using CoreSequence;
using KAUI;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// A scripted tutorial. Its trial runs a tutorial sequence controller (ContextId) whose named
    /// sequences are actions; once the first trial runs, the tutorial view's keyframe script plays,
    /// and each of its events runs the sequence of the same name. The script ends the task with its
    /// abort sequence; nothing is scored or logged.
    /// </summary>
    public class EFMatTutorialTask : GeneralTask
    {
        private bool _scriptStarted;

        public Guid ContextId { get; set; }

        public override void Begin(Action<ITask> taskDone)
        {
            _scriptStarted = false;
            base.Begin(taskDone);
        }

        protected override void PretrialDone(ITaskTrial trial)
        {
            base.PretrialDone(trial);
            if (_scriptStarted)
            {
                return;
            }

            _scriptStarted = true;
            var view = TaskViewPresenter?.TaskView as EFMatTutorialView;
            TKeyframeSequence sequence = (view?.Elements as EFMatTutorialViewElements)?.tutorialSequence;
            if (sequence == null)
            {
                return;
            }

            view.WillRunSequence(sequence);
            sequence.Play(node => GeneralTutorialSequenceController.ForContext(ContextId)?.RunSequence(node.eventName));
        }
    }
}
