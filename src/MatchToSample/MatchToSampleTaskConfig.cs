/*
 * Holds the task-level settings for match-to-sample: its data source and dataset, flags that
 * choose which phases run, feedback and response-button options, the difficulty algorithm and item
 * selector, stimulus and response options, volume, and the submit and skip button settings. It
 * implements the timing and logging-meta source interfaces through settable properties.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using SimpleStimulusResponse.PART;
using TaskPattern;
using UnityEngine;
using Algorithm.AdaptiveDifficultyAlgorithm;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using Algorithm.ItemSelector;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;

namespace MatchToSample
{
    public class MatchToSampleTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public MatchToSampleDataSource dataSource;
        public MatchToSampleDataset dataset;

        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        public ITaskTimingConfig TimingConfig { get; set; }

        public GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }

        public bool taskOnly;

        public bool enableAssessment;

        public bool enablePractice;
        public bool enableRemedial;

        public bool enableNewTutorial;

        public MuriFeedbackSettings feedbackSettings;

        public bool useFeedbackContinueButton;

        public double enabledResponseButtonOpacity;
        public double disabledResponseButtonOpacity;
        public bool useDifficultyAlgorithm { get; set; }
        public IAdaptiveDifficultyAlgorithm difficultyAlgorithm;
        public MatchToSampleDatasetSourceAsset DatasetSourceAsset;

        public IItemSelector itemSelector { get; set; }
        public ISimpleStimulusResponseStimulusOptions StimulusOptions { get; set; }
        public ISimpleStimulusResponseResponseOptions ResponseOptions { get; set; }
        public float MasterVolume { get; set; }

        public bool useSubmitButton;
        public string submitButtonText;

        public bool enableSkip;
        public string skipButtonKey;

        /// <summary>
        /// The sequence controllers read disableResponseDuringStim from
        /// MatchToSampleTaskTrialConfig, not from this task-level field.
        /// </summary>
        public bool disableResponseDuringStim;

        /// <summary>
        /// At 0 by default.
        /// </summary>
        public int terminateAfterNTrials = 0;
    }
}
