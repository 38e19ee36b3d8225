/*
 * Runs one block of voice trials. Begin flattens the block's sets into (set id, trial) pairs.
 * NextTrial takes the pair at the algorithm's sequence index, fills both view configs and keeps
 * the trial in current, which EvaluateTrial reads to score the tap. EvaluateTrial also feeds the
 * algorithm and three counters, which FinalizeLoggers turns into the summary.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BGC.Audio;
using LightJson;
using Stimuli;
using TaskPattern;
using UnityEngine;

public static partial class VoiceTask
{
    /// <summary>
    /// The voice task's trials: the trial sets of the block (the override's ids, else every set
    /// loaded), at most the stage's number of sets, one trial after another until they run out or
    /// the algorithm is done. A trial plays its audio, offers at most the stage's number of answers
    /// (the right one always among them), waits for a tap (or the time out), scores it, moves the
    /// algorithm and shows the feedback; the stage's wait comes before the next trial.
    /// </summary>
    public class VoiceTaskTask : GeneralTask
    {
        private readonly List<(string setId, Trial trial)> trials = new List<(string, Trial)>();
        private (string setId, Trial trial, string[] offered, int correct) current;
        private int correctCount, incorrectCount, noResponseCount;
        private double startTime;

        private VoiceTaskConfig VoiceConfig => (VoiceTaskConfig)Config;

        public override void Begin(System.Action<ITask> taskDone)
        {
            // Resetting here means a second Begin on the same object starts with no trials or
            // counts carried over.
            trials.Clear();
            correctCount = incorrectCount = noResponseCount = 0;
            // With no set cap every block id is used; with one, only the first maxSets ids in
            // block order.
            int maxSets = VoiceConfig.maxNumberOfResponseSet?.GetMax() ?? int.MaxValue;
            foreach (string setId in BlockSetIds().Take(maxSets))
            {
                Trial[] set = VoiceTaskJsonDataSet.GetTrialSet(setId);
                // A set id the data set has no trials for adds nothing instead of throwing.
                trials.AddRange((set ?? new Trial[0]).Select(trial => (setId, trial)));
            }
            base.Begin(taskDone);
        }

        private IEnumerable<string> BlockSetIds()
        {
            JsonValue block = VoiceConfig.TrialBlockJsonOverride;
            // An object override is unwrapped to its "trialSets" entry; anything that is then not
            // an array, including no override at all, falls back to every loaded set.
            if (block.IsJsonObject)
            {
                block = block.AsJsonObject["trialSets"];
            }
            return block.IsJsonArray ? block.AsJsonArray.Select(x => x.AsString) : LoadedTrialSets.Ids;
        }

        protected override void SetupLoggers()
        {
            startTime = BGC.Utility.Epoch.Time;
            (TrialLogger as VoiceTaskTrialLogger)?.Begin(VoiceConfig.BuilderConfig?.StageInfo?.Serialize(), VoiceConfig.BuilderConfig?.ScriptContext?.Serialize());
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            int index = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex;
            // The block ends when the index passes the list or the algorithm reports done; a null
            // algorithm never ends it early.
            if (index >= trials.Count || VoiceConfig.Algorithm?.IsDone() == true)
            {
                return null;
            }
            (string setId, Trial trial) = trials[index];
            int maxAnswers = VoiceConfig.maxNumberOfAnswer?.GetMax() ?? int.MaxValue;
            int others = 0;
            // The right answer is always kept and does not use up a slot; the others fill the
            // remaining maxAnswers - 1. Example: responses a, b, c, d with answer 2 and a cap of 2
            // keep a (others becomes 1), drop b and d, and keep c, so offered is a, c.
            string[] offered = trial.responses.Where((_, i) => i == trial.answer || others++ < maxAnswers - 1).ToArray();
            // The right answer is re-indexed within offered, because dropped answers shift
            // positions; in the example 2 becomes 1.
            current = (setId, trial, offered, System.Array.IndexOf(offered, trial.responses[trial.answer]));

            (currentTrial.StimulusView() as GeneralTaskView)?.SetConfig(new VoiceTaskStimulusViewConfig(LoadStreams(trial.stimulus)));
            (currentTrial.ResponseView() as GeneralTaskView)?.SetConfig(new VoiceTaskResponseViewConfig { responses = offered });
            if (currentTrial.ResponseView() is VoiceTaskResponseView responseView)
            {
                responseView.feedbackTime = VoiceConfig.TimingConfig.feedbackTime;
                // Answers stay hidden until the response view presents this trial's set.
                responseView.HideAnswers();
            }
            return currentTrial;
        }

        /// <summary>
        /// The audio of the ids, each a 16-bit WAV resource (stored as .bytes) at its audio path; an
        /// unknown id gives null (the data set has reported it).
        /// </summary>
        private static IBGCStream[] LoadStreams(string[] audioIds)
        {
            // The extension is stripped because Resources.Load takes paths without one; a missing
            // path or asset leaves null in its slot, so the array still lines up with the ids.
            return VoiceTaskJsonDataSet.GetAudioPaths(audioIds)
                .Select(path => path == null ? null : Resources.Load<TextAsset>(System.IO.Path.ChangeExtension(path, null)))
                .Select(asset => asset == null ? null : (IBGCStream)WavStreamReader.Read(asset.bytes))
                .ToArray();
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            PretrialDoneAfter(trial, VoiceConfig.TimingConfig.InterTrialSeconds);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // No selection gives -1, which scores as wrong, counts as no response rather than
            // incorrect, and is logged as timed out.
            int response = ResponseOutput(trialOutput)?.SelectedInt ?? -1;
            bool correct = response >= 0 && response == current.correct;
            VoiceConfig.Algorithm?.SubmitTrialResult(correct);
            correctCount += correct ? 1 : 0;
            incorrectCount += !correct && response >= 0 ? 1 : 0;
            noResponseCount += response < 0 ? 1 : 0;

            double reactionTime = -1;
            // The game scene's own times win when both are set; otherwise an answer takes the
            // responder's elapsed time times 1000, and a timeout keeps -1.
            if (trial.ResponseView() is GamifiedVoiceTaskResponseViewAdapter adapter && adapter.ResponseTime > 0 && adapter.StimPresentTime > 0)
            {
                reactionTime = adapter.ResponseTime - adapter.StimPresentTime;
            }
            else if (response >= 0 && ResponderOutput(trialOutput) is GeneralTaskResponderOutput responderOutput)
            {
                reactionTime = responderOutput.elapsedTime * 1000;
            }
            return new VoiceTaskTrialResult
            {
                setId = current.setId,
                stimulus = current.trial.stimulus,
                responses = current.offered,
                correctResponse = current.correct,
                response = response,
                isCorrect = correct,
                timedOut = response < 0,
                reactionTime = reactionTime,
                algorithmLevel = (VoiceConfig.Algorithm as TaskPattern.Algorithm.AdaptiveScan.AdaptiveScanAlgorithmGtp)?.Level ?? -1
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            // Without a testing feature choosing one, the feedback is a checkmark.
            var feedbackType = VoiceConfig.AssessmentInfo?.TestingFeatures?.GetFeedbackType() ?? ITestingFeatures.FeedbackTypeEnum.Checkmark;
            return new VoiceTaskFeedbackProperties(((VoiceTaskTrialResult)trialResult).isCorrect, feedbackType);
        }

        protected override void FinalizeLoggers()
        {
            // Each scored trial raises exactly one counter, so TotalTrials is the number of trials
            // scored; StartTime is when the loggers were set up.
            var summary = new JsonObject
            {
                { "TotalTrials", correctCount + incorrectCount + noResponseCount },
                { "NumCorrect", correctCount },
                { "NumIncorrect", incorrectCount },
                { "NoResponse", noResponseCount },
                { "StartTime", startTime },
                { "EndTime", BGC.Utility.Epoch.Time }
            };
            (TrialLogger as VoiceTaskTrialLogger)?.End(summary);
            LogManager.GetBatteryLog().LogJsonObject("VoiceTask", startTime, summary);
        }
    }
}
