using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// Writes one JSON event per trial, framed by Start and End events, to a general log named
    /// "NewLanneVo": the item (trial number, left and right stimuli, the two response labels,
    /// correct response, trial type and switch) and the answer (response, correctness, timeout
    /// and times; the reaction time is -1 on a timeout).
    /// </summary>
    public class LanneVoTrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog _trialLog;
        private LanneVoItemConfigurator _itemConfigurator;
        private LanneVoTaskConfig _taskConfig;

        /// <summary>
        /// Must be called before each AddResults, which reads the current item from the
        /// configurator.
        /// </summary>
        public void SetConfigurator(LanneVoItemConfigurator itemConfigurator, LanneVoTaskConfig taskConfig)
        {
            _itemConfigurator = itemConfigurator;
            _taskConfig = taskConfig;
        }

        public override void BeginTrialLogger()
        {
            _trialLog = LogManager.CreateGeneralLog(logName ?? "NewLanneVo", serializedStageInfo, serializedScriptContext);
            _trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Start" },
                { "Time", Epoch.Time }
            });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (_trialLog == null)
            {
                BeginTrialLogger();
            }

            var result = taskTrialResult as LanneVoTaskTrialResult;
            LanneVoDatasetItem item = _itemConfigurator.TrialConfig;
            _trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialN", item.trialN },
                { "StimLeft", item.stimLeft },
                { "StimRight", item.stimRight },
                { "Response1", item.resp1 },
                { "Response2", item.resp2 },
                { "TrialType", item.trialType },
                { "TrialSwitch", item.trialSwitch },
                { "CorrectResponse", item.correct },
                { "Response", result.response },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut },
                { "PresentationTime", result.presentationTime },
                { "ResponseStartTime", result.responseStartTime },
                { "ResponseTime", result.responseTime },
                { "ResponseStartTimeHW", CalculateAdjustedInputTime(result.responseStartTimeHW) },
                { "ResponseTimeHW", CalculateAdjustedInputTime(result.responseTimeHW) },
                { "ReactionTime", CalculateReactionTime(result.responseStartTime, result.responseTime, result.timedOut) }
            });
        }

        public override void EndTrialLogger()
        {
            _trialLog?.LogJsonObject(new JsonObject
            {
                { "Event", "End" },
                { "Time", Epoch.Time }
            });
        }
    }
}
