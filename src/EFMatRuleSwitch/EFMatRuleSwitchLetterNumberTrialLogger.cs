/*
 * Writes one JSON row per trial of the letter/number rule-switch task into a general log, between
 * Start and End events. BeginTrialLogger creates the log and writes Start. AddResults writes a
 * Trial row that joins the trial's configured type and values, taken from the item configurator,
 * with the response, correctness and timings from the trial result. If Begin was never called,
 * AddResults starts the log itself. EndTrialLogger writes End, and SetItemConfig must supply the
 * configurator before the first AddResults.
 */
using BGC.Utility;
using LightJson;

using EFMat;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchLetterNumberTrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog TrialLog;
        /// <summary>
        /// Must be set through SetItemConfig before the first AddResults, since trial rows read
        /// the trial index and values from it.
        /// </summary>
        private EFMatRuleSwitchLetterNumberItemConfigurator itemConfigurator = null;

        public override void BeginTrialLogger()
        {
            string logName = "EFMatRuleSwitch";
            TrialLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
            TrialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Start" },
                { "Time", Epoch.Time }
            });
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The `as` cast gives null for any other result type, and the reads below would then
            // throw.
            var trialResult = taskTrialResult as EFMatRuleSwitchTaskTrialResult;
            //Log the details about the trial as a single row in the logs
            double responseTime = includeFeedbackTimeInReactionTime ? Epoch.Time : trialResult.responseTime;

            // Starting the log lazily keeps rows from being lost when BeginTrialLogger was not
            // called; EndTrialLogger has no such guard.
            if (TrialLog == null)
            {
                BeginTrialLogger();
            }

            TrialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "TrialNumber", itemConfigurator.trialIndex },
                { "TargetProp1", itemConfigurator.Trial().letterNumTrialType.ToString() },
                { "TargetProp2", itemConfigurator.Trial().letterNumProblemType.ToString() },
                { "ValueProp1", itemConfigurator.Trial().problemValueStimA.ToString() },
                { "ValueProp2", itemConfigurator.Trial().problemValueStimB.ToString() },
                { "ResponseProp1", trialResult.letterNumberResponse.Item1.ToString() },
                { "ResponseProp2", trialResult.letterNumberResponse.Item2.ToString() },
                { "IsCorrect", trialResult.isCorrect },
                { "IsSwitchTrial", trialResult.isSwitchTrial },
                { "PresentationTime", trialResult.presentationTime },
                { "ResponseTime", responseTime },
                { "ReactionTime", trialResult.timedOut ? -1 : responseTime - trialResult.presentationTime },
                { "IsNoResponse", trialResult.timedOut },
            });
        }

        public override void EndTrialLogger()
        {
            TrialLog.LogJsonObject(new JsonObject
            {
                { "Event", "End" },
                { "Time", Epoch.Time }
            });
        }

        public void SetItemConfig(EFMatRuleSwitchLetterNumberItemConfigurator itemConfig)
        {
            itemConfigurator = itemConfig;
        }
    }
}
