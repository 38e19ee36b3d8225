using BGC.Utility;
using EFMat;
using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// A cancellation phase: after the time between rows each trial shows the next row for the time
    /// per row (divided by the speed modifier), takes the taps on it and scores the row. A practice
    /// fails when practiceErrorsForRemedial rows are not perfect. Trials go to the
    /// "EFMatCancellation_Trial" log, the phase's summary to the battery log as "EFMatCancellation".
    /// </summary>
    public class EFMatCancellationTask : EFMatPhaseTask
    {
        public string block;

        protected EFMatCancellationTaskConfig _taskConfig => Config as EFMatCancellationTaskConfig;
        protected EFMatCancellationItemConfigurator _itemConfigurator => ItemConfigurator as EFMatCancellationItemConfigurator;

        protected override int ErrorsForRemedial => _taskConfig.practiceErrorsForRemedial;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.UpdateConfiguration();
            if (_itemConfigurator.Row == null)
            {
                return null;
            }

            EFMatCancellationTimingConfig timing = _taskConfig.TimingConfig;
            currentTrial.Configure(new EFMatCancellationTrialConfig
            {
                cells = _itemConfigurator.Row,
                pictures = _itemConfigurator.RowPictures,
                rowTime = timing.timePerRow / timing.speedModifier
            });
            return currentTrial;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            CoroutineUtility.RunFunctionAfterTime(_taskConfig.TimingConfig.itiTime, () => base.DoPretrial(trial));
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var view = (EFMatCancellationRowView)trial.ResponseView();
            EFMatCancellationTaskTrialResult result = EFMatCancellationTaskTrialResult.Score(_itemConfigurator.Row, view.Taps);
            result.presentationTime = view.PresentationTime;
            return result;
        }

        protected override void SetupLoggers()
        {
            SetupEFMatLoggers("EFMatCancellation_Trial", "EFMatCancellation", _taskConfig.loggingMeta);
            ((EFMatCancellationTrialLogger)TrialLogger).itemConfigurator = _itemConfigurator;
            ((EFMatCancellationSummaryLogger)TaskSummaryLogger).phase = block + PhaseName;
        }
    }
}
