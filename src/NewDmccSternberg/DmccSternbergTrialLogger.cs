// utility

// fm_local
using TaskPattern;
using EFMat;
using NewMuri.Core;
using NewMuri;

//analytics
using BGC.Utility;
using LightJson;

// external library
using TMPro;

namespace NewDmccSternberg
{
    /// <summary>
    /// Writes a per-trial event log: a Start event, one Trial event per result, and an End event.
    /// Trial content comes from the item configurator's current Trial, not from the result.
    /// SetItemAndTaskConfigurator must therefore be called before AddResults.
    /// </summary>
    public class DmccSternbergTrialLogger : EFMatTrialLogger
    {
        private GeneralPartLog TrialLog;
        private DmccSternbergItemConfigurator itemConfigurator;
        private DmccSternbergTaskConfig taskConfigurator;

        public override void BeginTrialLogger()
        {
            // Used as the name of the general log created below.
            var partName = "NewDmccSternberg";

            //create a task log
            TrialLog = LogManager.CreateGeneralLog(
               partName,
               serializedStageInfo,
               serializedScriptContext);
            
            //log start time
            TrialLog.LogJsonObject(new JsonObject
                {
                    {"Event", "Start"},
                    {"Time", Epoch.Time}
                });
        }
        
        /// <summary>
        /// Adds the results of a trial to the current game.
        /// </summary>
        /// <param name="taskTrialResult">Task trial result.</param>        
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            //setup if required
            if (TrialLog == null) BeginTrialLogger();

            //log basic output
            var result = taskTrialResult as DmccSternbergTaskTrialResult;
            // Used both for the logged ResponseTime and to work out ReactionTime below.
            var resultTime = result.responseTime;

            //remove empties
            var list1 = itemConfigurator.Trial.list1;
            // RemoveAll edits the dataset item's own list, shared through the configurator, so
            // empty markers such as the list1 end marker are removed from the item itself;
            // ["a","b",""] logs "a, b".
            list1.RemoveAll(string.IsNullOrWhiteSpace);

            var list2 = itemConfigurator.Trial.list2;
            list2.RemoveAll(string.IsNullOrWhiteSpace);

            //trial event
            TrialLog.LogJsonObject(new JsonObject
            {
                {"Event", "Trial"},
                {"List1", string.Join(", ", list1)},
                {"List2", string.Join(", ", list2)},
                {"Probe", itemConfigurator.Trial.probe},
                {"CorrectResponse", itemConfigurator.Trial.correct},
                {"Response", result.response},
                {"IsCorrect", result.isCorrect},
                {"PresentationTime", result.presentationTime},
                {"ResponseStartTime", result.responseStartTime},
                {"ResponseTime", resultTime},
                {"ReactionTime", result.timedOut ? -1 : resultTime - result.responseStartTime},
                {"TimedOut", result.timedOut}
            });
        }
        
        /// <summary>
        /// Needs TrialLog, which BeginTrialLogger or a prior AddResults creates.
        /// </summary>
        public override void EndTrialLogger()
        {
            TrialLog.LogJsonObject(new JsonObject
                {
                    {"Event", "End"},
                    {"Time", Epoch.Time}
                });
        }

        /// <summary>
        /// Stores the configurators that AddResults reads trial data from.
        /// </summary>
        public void SetItemAndTaskConfigurator(DmccSternbergItemConfigurator itemConfig, DmccSternbergTaskConfig taskConfig)
        {
            taskConfigurator = taskConfig;
            itemConfigurator = itemConfig;
        }

        /// <summary>
        /// Returns the numerator alone for whole numbers, otherwise "numerator/denominator"; 3 and
        /// 4 give "3/4".
        /// </summary>
        string CardString(bool isWholeNumber, string numerator, string denominator)
        {
            if (isWholeNumber)
            {
                return numerator;
            }
            else
            {
                return numerator + "/" + denominator;
            }
        }
    }
}
