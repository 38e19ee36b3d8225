using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Downloadable;
using LightJson;
using MNRead;
using TaskPattern;
using UnityEngine;

namespace NewMNRead
{
    /// <summary>
    /// The MNRead sentences, one a trial, each picked by the item selector from the task data (the
    /// stage's file, else the resource MNRead/Sentences: {"Tutorial": [...], "Sentences": [...]}).
    /// The print size is the size source's value, which the difficulty algorithm moves on each
    /// sentence (right: read with no error), in logMAR or as a visual angle in degrees by the
    /// display option; without an algorithm (or in the tutorial) the chart's sizes are used, 1.3
    /// logMAR down in 0.1 steps to -0.5. A trial is the time from the sentence to the done tap and
    /// the errors entered; a time out reads nothing. The task ends when the algorithm or the
    /// sentences end, or after a sentence of which nothing was read, and sums up the reading
    /// acuity, critical print size and maximum reading speed. The tutorial is one sentence.
    /// </summary>
    public class NewMNReadTask : GeneralTask
    {
        public bool Tutorial;

        private const double ChartLargest = 1.3;
        private const double ChartStep = 0.1;
        private const double ChartSmallest = -0.5;

        private readonly List<NewMNReadTrialResult> results = new List<NewMNReadTrialResult>();
        private List<string> sentences;
        private NewMNReadTrialResult current;
        private bool stop;
        private double startTime;

        private NewMNReadTaskConfig MNReadConfig => (NewMNReadTaskConfig)Config;

        private bool Adaptive => !Tutorial && MNReadConfig.DifficultyAlgorithm != null && MNReadConfig.SizeValueSource != null;

        private float FeedbackTime => (MNReadConfig.TimingConfig as MNReadNewTimingConfig)?.feedbackTime ?? 0;

        public override void Begin(Action<ITask> taskDone)
        {
            results.Clear();
            stop = false;
            sentences = LoadSentenceData()[Tutorial ? "Tutorial" : "Sentences"].AsJsonArray.Select(x => x.AsString).ToList();
            if (!Tutorial)
            {
                MNReadConfig.ItemSelector?.Initialize();
            }
            base.Begin(taskDone);
        }

        private JsonValue LoadSentenceData()
        {
            string path = DownloadableJsonFile.DownloadPathOf(MNReadConfig.RawDownloadedTaskData?.URL);
            return JsonValue.Parse(path == "" ? Resources.Load<TextAsset>("MNRead/Sentences").text : File.ReadAllText(path));
        }

        protected override void SetupLoggers()
        {
            startTime = BGC.Utility.Epoch.Time;
            (TrialLogger as GeneralTaskJsonTrialLogger)?.Begin(MNReadConfig.LoggingMeta?.serializedBatteryStageInfo, MNReadConfig.LoggingMeta?.serializedScriptingContext);
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            int index = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex;
            double value = Adaptive ? MNReadConfig.SizeValueSource.Step() : ChartLargest - ChartStep * index;
            if (stop || index >= (Tutorial ? 1 : sentences.Count) || (!Adaptive && value < ChartSmallest - 1e-6))
            {
                return null;
            }

            bool visualAngle = Adaptive && MNReadConfig.StimulusDisplayOptions is NewMNReadVisualAngleBoundingBoxDisplayOptions;
            double degrees = visualAngle ? value : 5 * Math.Pow(10, value) / 60;
            double centimetres = 2 * MNReadConfig.ViewingDistance * Math.Tan(degrees * Math.PI / 360);
            int sentenceIndex = (Tutorial ? 0 : MNReadConfig.ItemSelector?.GetNextItem() ?? index) % sentences.Count;
            current = new NewMNReadTrialResult
            {
                tutorial = Tutorial,
                sentenceIndex = sentenceIndex,
                sentence = sentences[sentenceIndex],
                words = sentences[sentenceIndex].Split(' ', StringSplitOptions.RemoveEmptyEntries).Length,
                difficulty = Adaptive ? MNReadConfig.DifficultyAlgorithm.Difficulty : -1,
                sizeValue = value,
                logMAR = visualAngle ? Math.Log10(value * 60 / 5) : value,
                degrees = degrees,
                centimetres = centimetres,
                pixels = MNReadConfig.PhysicalHeight > 0 ? centimetres / 2.54 * Screen.height / MNReadConfig.PhysicalHeight : 0,
                vrEnabled = MNReadConfig.VREnabled
            };

            var view = (NewMNReadResponseView)currentTrial.ResponseView();
            view.Sentence = current.sentence;
            view.WordCount = current.words;
            view.feedbackTime = FeedbackTime;
            return currentTrial;
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            int answer = ResponseOutput(trialOutput)?.SelectedInt ?? -1;
            current.timedOut = answer < 0;
            current.errors = current.timedOut ? current.words : answer;
            current.readingTime = ((NewMNReadResponseView)trial.ResponseView()).ReadingSeconds;
            current.wordsPerMinute = current.readingTime > 0 ? (current.words - current.errors) * 60 / current.readingTime : 0;
            current.isCorrect = !current.timedOut && current.errors == 0;
            bool goOn = !Adaptive || MNReadConfig.DifficultyAlgorithm.SubmitTrialResult(current.isCorrect);
            stop = !goOn || current.errors >= current.words;
            results.Add(current);
            return current;
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return FeedbackTime > 0 ? trialResult as NewMNReadTrialResult : null;
        }

        /// <summary>
        /// Reading acuity: the smallest print size shown plus 0.1 logMAR for each sentence's worth
        /// of words misread, a size shown more than once (under a staircase) counting its reading
        /// with the fewest errors. The sentences read at no less than 80% of the fastest speed give the
        /// maximum reading speed (their mean) and the critical print size (the smallest of them).
        /// </summary>
        protected override void FinalizeLoggers()
        {
            var read = results.Where(r => r.errors < r.words).ToList();
            double fastest = read.Count > 0 ? read.Max(r => r.wordsPerMinute) : 0;
            var plateau = read.Where(r => r.wordsPerMinute >= 0.8 * fastest).ToList();
            var summary = new JsonObject
            {
                { "Phase", Tutorial ? "Tutorial" : "Assessment" },
                { "Sentences", results.Count },
                { "TotalErrors", results.Sum(r => r.errors) },
                { "ReadingAcuity", results.Count > 0 ? results.Min(r => r.logMAR) + results.GroupBy(r => r.logMAR).Sum(size => size.Min(r => ChartStep * r.errors / Math.Max(1, r.words))) : JsonValue.Null },
                { "CriticalPrintSize", plateau.Count > 0 ? plateau.Min(r => r.logMAR) : JsonValue.Null },
                { "MaxReadingSpeed", plateau.Count > 0 ? plateau.Average(r => r.wordsPerMinute) : JsonValue.Null },
                { "StartTime", startTime },
                { "EndTime", BGC.Utility.Epoch.Time }
            };
            (TrialLogger as GeneralTaskJsonTrialLogger)?.End(summary);
            if (!Tutorial)
            {
                LogManager.GetBatteryLog().LogJsonObject("MNRead", startTime, summary);
            }
        }
    }
}
