using System.Linq;
using BGC.Utility;
using EFMat;
using LightJson;
using TaskPattern;

namespace NewMuriMulti
{
    /// <summary>
    /// Writes one JSON event per trial, framed by Start and End events, to the task's general log:
    /// the phase, the trial's meta (number, condition, congruency), its stimulus elements and
    /// answers, the correct and given answer, and the times.
    /// </summary>
    public class MuriMultiTrialLogger : EFMatTrialLogger
    {
        public string phase;

        private MuriMultiDatasetItem _trial;

        /// <summary>
        /// Must be called before each AddResults with the trial the result belongs to.
        /// </summary>
        public void SetTrial(MuriMultiDatasetItem trial)
        {
            _trial = trial;
        }

        protected override JsonObject StartRow()
        {
            return new JsonObject
            {
                { "Event", "Start" },
                { "Phase", phase },
                { "Time", Epoch.Time }
            };
        }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (trialLog == null)
            {
                BeginTrialLogger();
            }

            var result = taskTrialResult as MuriMultiTaskTrialResult;
            trialLog.LogJsonObject(new JsonObject
            {
                { "Event", "Trial" },
                { "Phase", phase },
                { "TrialNumber", _trial.trialNumber },
                { "Condition", _trial.condition },
                { "Congruency", _trial.congruency },
                { "Stimuli", string.Join(", ", _trial.stimulusItems.Select(s => s.slotName + "=" + MuriMultiStimulusSet.StimulusKey(s.shapeName, s.colorName, s.orientationName, s.edgeName))) },
                { "Answers", string.Join(", ", _trial.responseItems.Select(r => r.label)) },
                { "CorrectResponse", _trial.correct },
                { "Response", result.response },
                { "IsCorrect", result.isCorrect },
                { "TimedOut", result.timedOut },
                { "PresentationTime", result.presentationTime },
                { "ResponseStartTime", result.responseStartTime },
                { "ResponseTime", result.responseTime },
                { "ReactionTime", CalculateReactionTime(result.responseStartTime, result.responseTime, result.timedOut) }
            });
        }

    }
}
