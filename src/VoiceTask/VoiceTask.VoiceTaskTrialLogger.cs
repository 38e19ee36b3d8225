/*
 * Logs voice trials as JSON under "VoiceTrial". The base logger is given a static function that
 * turns each trial result into one record with set, stimulus, answers, correctness, timeout,
 * reaction time and level.
 */
using System.Linq;
using LightJson;
using TaskPattern;

public static partial class VoiceTask
{
    /// <summary>
    /// Writes Start, one Trial record per result, and End to the "VoiceTrial" log.
    /// </summary>
    public class VoiceTaskTrialLogger : GeneralTaskJsonTrialLogger
    {
        public VoiceTaskTrialLogger() : base("VoiceTrial", TrialRecord)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other result type. The string arrays are
        /// copied element by element into JsonArrays, so a null array makes Select throw.
        /// </summary>
        private static JsonObject TrialRecord(ITaskTrialResult taskTrialResult)
        {
            var result = (VoiceTaskTrialResult)taskTrialResult;
            return new JsonObject
            {
                { "TrialSet", result.setId },
                { "Stimulus", new JsonArray(result.stimulus.Select(x => (JsonValue)x).ToArray()) },
                { "Responses", new JsonArray(result.responses.Select(x => (JsonValue)x).ToArray()) },
                { "CorrectResponse", result.correctResponse },
                { "Response", result.response },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut },
                { "ReactionTime", result.reactionTime },
                { "AlgorithmLevel", result.algorithmLevel }
            };
        }
    }
}
