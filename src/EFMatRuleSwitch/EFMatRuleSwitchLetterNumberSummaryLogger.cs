/*
 * Builds the end-of-session summary for the letter/number rule-switch task as one JSON object and
 * writes it to the battery log. Finalize casts the accumulator output to the letter/number type.
 * It copies each running total under a fixed key: hits, misses, no-responses, hit accuracy and
 * average hit reaction time for letter, number, switch and non-switch trials, plus the overall
 * totals. It then adds the script parameters and the start and end times before writing the
 * object.
 */
using BGC.Utility;
using LightJson;

using EFMat;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchLetterNumberSummaryLogger : EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            // The `as` cast gives null for any other accumulator output type, and the first field
            // read would then throw, so callers must pass the letter/number accumulator output.
            EFMatRuleSwitchLetterNumberAccumulatorOutput output = accumulatorOutput as EFMatRuleSwitchLetterNumberAccumulatorOutput;

            BatteryLog batteryLog = LogManager.GetBatteryLog();
            string logName = this.logName;
            double startTime = this.startTime;                          //startTime<double>
            JsonObject jo = new JsonObject();
            // Stores the inherited serialized script context with the summary, so each summary row
            // sits beside the settings of its run.
            jo.Add("Parameters", serializedScriptContext);
            jo.Add("TotalTrials", output.totalTrials);
            jo.Add("LetterHits", output.totalLetterHits);
            jo.Add("LetterMisses", output.totalLetterMisses);
            jo.Add("LetterNoResponse", output.totalLetterNoResponses);
            jo.Add("LetterHitAccuracy", output.totalLetterHitAccuracy);
            jo.Add("LetterHitAverageReactionTime", output.totalLetterHitAverageReactionTime);
            jo.Add("NumberHits", output.totalNumberHits);
            jo.Add("NumberMisses", output.totalNumberMisses);
            jo.Add("NumberNoResponse", output.totalNumberNoResponses);
            jo.Add("NumberHitAccuracy", output.totalNumberHitAccuracy);
            jo.Add("NumberHitAverageReactionTime", output.totalNumberHitAverageReactionTime);
            jo.Add("SwitchHits", output.totalSwitchHits);
            jo.Add("SwitchMisses", output.totalSwitchMisses);
            jo.Add("SwitchNoResponse", output.totalSwitchNoResponses);
            jo.Add("SwitchHitAccuracy", output.totalSwitchHitAccuracy);
            jo.Add("SwitchHitAverageReactionTime", output.totalSwitchHitAverageReactionTime);
            jo.Add("NonSwitchHits", output.totalNonSwitchHits);
            jo.Add("NonSwitchMisses", output.totalNonSwitchMisses);
            jo.Add("NonSwitchNoResponse", output.totalNonSwitchNoResponses);
            jo.Add("NonSwitchHitAccuracy", output.totalNonSwitchHitAccuracy);
            jo.Add("NonSwitchHitAverageReactionTime", output.totalNonSwitchHitAverageReactionTime);
            // The overall counts are called correct and incorrect on the output but are logged as
            // TotalHits and TotalMisses, to match the per-category key names above.
            jo.Add("TotalHits", output.totalCorrect);
            jo.Add("TotalMisses", output.totalIncorrect);
            jo.Add("TotalNoResponse", output.totalNoResponse);
            jo.Add("TotalHitAccuracy", output.totalHitAccuracy);
            jo.Add("TotalHitAverageReactionTime", output.totalHitAverageReactionTime);
            jo.Add("StartTime", startTime);
            // StartTime comes from the inherited start time, while EndTime is read from the clock
            // when Finalize runs, so the pair spans the session up to finalization.
            jo.Add("EndTime", Epoch.Time);
            // The same start time is also passed as the log entry's time, alongside the object's
            // own StartTime field.
            batteryLog.LogJsonObject(logName, startTime, jo);           //finally log the jo
        }
    }
}
