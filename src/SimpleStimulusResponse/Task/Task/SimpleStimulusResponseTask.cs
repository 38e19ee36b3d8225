/*
 * Runs one phase of trials over the data accessor's lists. Begin picks the list and zeroes the
 * counters; the overrides that the base task calls then choose, score, log and give feedback for
 * each trial. NextTrial stores the chosen trial in current and EvaluateTrial reads it, so a trial
 * must be chosen before it is scored. The counters feed both TaskOutput's practice verdict and the
 * End and summary logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm.IndexSelector;
using BGC.Audio;
using BGC.Utility;
using EFMat;
using LightJson;
using SimpleStimulusResponse.Task.DataSource.DataAccessor;
using SimpleStimulusResponse.Task.DataSource.Parsing;
using SimpleStimulusResponse.Task.Logging;
using SimpleStimulusResponse.Task.Logging.Events;
using TaskPattern;

namespace SimpleStimulusResponse.Task.Task
{
    /// <summary>
    /// One phase of a simple stimulus-response stage. Practice and remedial run the data's
    /// practice trials in order, the assessment its trials in the stage's trial order; a trial is
    /// right when the chosen response is the trial's answer. A practice with more wrong answers
    /// than the stage's maximum is failed. The stage's log (its log file name) gets the begin
    /// events (study, versions, version), one row per trial and the end events (the counts); the
    /// battery log gets the phase's summary.
    /// </summary>
    public class SimpleStimulusResponseTask : GeneralTask
    {
        /// <summary>
        /// Only the exact string "Assessment" selects the assessment path; any other value, such as
        /// "Practice" or "Remedial", runs the practice list and can fail.
        /// </summary>
        public string Phase;
        public ISimpleStimulusResponseTaskDataAccessor DataAccessor;
        public IIndexSelector TrialSelector;
        public string BatteryName;

        private List<SimpleStimulusResponseTrialData> trials;
        private SimpleStimulusResponseTrialData current;
        private int correctCount, incorrectCount, noResponseCount;
        private double startTime;
        private GeneralPartLog log;

        private SimpleStimulusResponseTaskConfig SsrConfig => (SimpleStimulusResponseTaskConfig)Config;
        private bool IsAssessment => Phase == "Assessment";

        public override void Begin(Action<ITask> taskDone)
        {
            // The counters are zeroed on every Begin, so the verdict and the logs cover this run
            // only.
            correctCount = incorrectCount = noResponseCount = 0;
            trials = IsAssessment ? DataAccessor.Trials : DataAccessor.PracticeTrials;
            if (IsAssessment)
            {
                // Only the assessment hands its trial count to the selector; practice walks its
                // list by plain index.
                TrialSelector?.Prepare(trials.Count);
            }
            base.Begin(taskDone);
        }

        protected override void SetupLoggers()
        {
            startTime = Epoch.Time;
            log = LogManager.CreateGeneralLog(SsrConfig.LogFileName, SsrConfig.LoggingMeta?.serializedBatteryStageInfo, SsrConfig.LoggingMeta?.serializedScriptingContext);
            log.LogJsonObject(Row("Begin", SsrConfig.BeginEventLogger));
        }

        /// <summary>
        /// Adds each logged pair after Event, Time and Phase. Int values stay numbers and other
        /// values are stored through ToString. A later pair with the same name overwrites an
        /// earlier one, and a null logger leaves only the three base fields.
        /// </summary>
        private JsonObject Row(string name, SimpleStimulusResponseEventLogger events)
        {
            var row = new JsonObject { { "Event", name }, { "Time", Epoch.Time }, { "Phase", Phase } };
            foreach (var (key, value) in events?.Events ?? new List<(string, SimpleStimulusResponseValueEvent)>())
            {
                row[key] = value.Value is int number ? number : (JsonValue)value.Value?.ToString();
            }
            return row;
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // The sequence index caps the phase: with 5 trials, indices 0 to 4 run and index 5
            // returns null, which ends it.
            int index = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex;
            if (index >= trials.Count)
            {
                return null;
            }
            // With a selector in the assessment, NextIndex picks the trial and the index only
            // counts how many run, so NextIndex must stay below the count given to Prepare.
            current = trials[IsAssessment && TrialSelector != null ? TrialSelector.NextIndex() : index];
            // A stimulus id found in the sound pack is played and shown as "sound " plus the id.
            // Any other id, and each response id, shows its label, or the id itself when the label
            // pack has no entry.
            IBGCStream sound = DataAccessor.Sounds.ContainsID(current.stimulus) ? (IBGCStream)DataAccessor.Sounds.GetAsset(current.stimulus) : null;
            currentTrial.ResponseView()?.SetConfig(new SimpleStimulusResponseViewConfig
            {
                stimulusText = sound != null ? "sound " + current.stimulus : Label(current.stimulus),
                sound = sound,
                responseLabels = current.responses.Select(Label).ToArray(),
                hideLabels = SsrConfig.HideResponseButtonLabel,
                timing = SsrConfig.TimingConfig
            });
            return currentTrial;
        }

        private string Label(string id)
        {
            return DataAccessor.Labels.ContainsID(id) ? (string)DataAccessor.Labels.GetAsset(id) : id;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // A missing response output or a negative selection counts as a time out with response
            // text "". Otherwise the index points into current.responses, in the order the labels
            // were shown.
            int response = ResponseOutput(trialOutput)?.SelectedInt ?? -1;
            string answer = response >= 0 ? current.responses[response] : "";
            bool correct = answer == current.answer;
            correctCount += correct ? 1 : 0;
            incorrectCount += !correct && response >= 0 ? 1 : 0;
            noResponseCount += response < 0 ? 1 : 0;
            var row = new JsonObject
            {
                { "Event", "Trial" },
                { "Time", Epoch.Time },
                { "Phase", Phase },
                { "TrialNum", GetTrialIndex() + 1 },
                { "Stimulus", current.stimulus },
                { "Response", answer },
                { "Answer", current.answer },
                { "IsCorrect", correct },
                { "TimedOut", response < 0 }
            };
            // Reaction time is logged unless the logging config is present and says false.
            // elapsedTime is multiplied by 1000 (0.42 gives 420), and a time out logs -1.
            if (SsrConfig.LoggingConfig?.logReactionTime != false)
            {
                row["ReactionTime"] = response < 0 ? -1 : ((GeneralTaskResponderOutput)ResponderOutput(trialOutput)).elapsedTime * 1000;
            }
            log.LogJsonObject(row);
            return new GeneralTaskTrialResult { isCorrect = correct, timedOut = response < 0 };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            var result = (GeneralTaskTrialResult)trialResult;
            // A feedback time of zero or less, or missing texts, gives null properties. Timeout
            // text wins over the correct/incorrect choice.
            float time = IsAssessment ? SsrConfig.TimingConfig.assessmentFeedbackTime : SsrConfig.TimingConfig.practiceFeedbackTime;
            SimpleStimulusResponseFeedbackConfig texts = IsAssessment ? SsrConfig.AssessmentFeedbackConfig : SsrConfig.PracticeFeedbackConfig;
            if (time <= 0 || texts == null)
            {
                return null;
            }
            return new SimpleStimulusResponseFeedbackProperties
            {
                text = result.timedOut ? texts.timeout : result.isCorrect ? texts.correct : texts.incorrect,
                time = time
            };
        }

        public override ITaskOutput TaskOutput()
        {
            // Only non-assessment phases can fail, and missed responses count with wrong ones:
            // with MaxIncorrect 2, two wrong plus one time out (3 > 2) fails, while two misses in
            // total pass.
            return new EFMatTaskOutput { failedPractice = !IsAssessment && incorrectCount + noResponseCount > SsrConfig.MaxIncorrect };
        }

        protected override void FinalizeLoggers()
        {
            // The end logger belongs to the task config that every phase of a controller shares,
            // so it is cleared first; each End row then carries only this phase's counts.
            SsrConfig.EndEventLogger?.Events.Clear();
            SsrConfig.EndEventLogger?.LogEvent("numCorrect", new SimpleStimulusResponseValueEvent(correctCount));
            SsrConfig.EndEventLogger?.LogEvent("numIncorrect", new SimpleStimulusResponseValueEvent(incorrectCount));
            SsrConfig.EndEventLogger?.LogEvent("noResponse", new SimpleStimulusResponseValueEvent(noResponseCount));
            log?.LogJsonObject(Row("End", SsrConfig.EndEventLogger));
            LogManager.GetBatteryLog().LogJsonObject("SimpleStimulusResponseSummary", startTime, new JsonObject
            {
                { "Battery", BatteryName },
                { "Phase", Phase },
                { "TotalTrials", correctCount + incorrectCount + noResponseCount },
                { "NumCorrect", correctCount },
                { "NumIncorrect", incorrectCount },
                { "NoResponse", noResponseCount }
            });
        }
    }
}
