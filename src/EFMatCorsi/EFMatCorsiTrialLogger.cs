using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Writes a Corsi phase's trials to its general log: a Start row, one row per trial (length,
    /// sequence, taps, correct positions, correctness and times) and an End row.
    /// </summary>
    public class EFMatCorsiTrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog _log;
        private EFMatCorsiItemConfigurator _itemConfigurator;

        public void SetItemConfigurator(EFMatCorsiItemConfigurator itemConfigurator)
        {
            _itemConfigurator = itemConfigurator;
        }

        public override void BeginTrialLogger()
        {
            _log = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            _log.LogJsonObject(new JsonObject { { "Event", "Start" }, { "Time", startTime } });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (_log == null)
            {
                BeginTrialLogger();
            }

            var result = (EFMatCorsiTaskTrialResult)taskTrialResult;
            _log.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", _itemConfigurator?.TrialIndex ?? -1 },
                { "Length", result.sequence.Count },
                { "Sequence", string.Join(",", result.sequence) },
                { "Taps", string.Join(",", result.taps) },
                { "CorrectPositions", result.numCorrectPositions },
                { "IsCorrect", result.isCorrect },
                { "PresentationTime", result.presentationTime },
                { "ResponseStartTime", result.responseStartTime },
                { "ResponseTime", includeFeedbackTimeInReactionTime && !result.timedOut ? Epoch.Time : result.responseTime },
                { "ReactionTime", result.reactionTime },
                { "IsNoResponse", result.timedOut }
            });
        }

        public override void EndTrialLogger()
        {
            _log?.LogJsonObject(new JsonObject { { "Event", "End" }, { "Time", Epoch.Time } });
        }
    }
}
