using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// Writes one JSON event per trial, framed by Start and End events, to a general log under the
    /// task's log name: the trial's own fields (condition, congruency, colour word and colours), the
    /// answer and its scoring and times.
    /// </summary>
    public class DmccStroopTrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog _trialLog;
        private DmccStroopItemConfigurator _itemConfigurator;

        public override void BeginTrialLogger()
        {
            _trialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            _trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Start" },
                { "Time", Epoch.Time }
            });
        }

        /// <summary>
        /// Opens the log on the first trial. The trial's fields are read from the item
        /// configurator, which must be set first.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (_trialLog == null)
            {
                BeginTrialLogger();
            }

            var result = taskTrialResult as DmccStroopTaskTrialResult;
            DmccStroopDatasetItem trial = _itemConfigurator.Trial;
            _trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "Condition", trial.condition },
                { "TrialType", trial.trialType },
                { "TrialN", trial.trialN },
                { "TrialSwitch", trial.trialSwitch },
                { "StimLabel", trial.stimLabel },
                { "StimColor", trial.stimColor },
                { "CorrectColor", trial.correctColor },
                { "Correct", trial.correct },
                { "Response", result.response },
                { "ResponseColor", result.responseColor },
                { "IsCorrect", result.isCorrect },
                { "PresentationTime", result.presentationTime },
                { "ResponseStartTime", result.responseStartTime },
                { "ResponseTime", result.responseTime },
                { "ReactionTime", CalculateReactionTime(result.responseStartTime, result.responseTime, result.timedOut) },
                { "TimedOut", result.timedOut }
            });
        }

        /// <summary>
        /// Assumes a trial was logged; with none the log was never opened.
        /// </summary>
        public override void EndTrialLogger()
        {
            _trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "End" },
                { "Time", Epoch.Time }
            });
        }

        public void SetItemConfigurator(DmccStroopItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }
    }
}
