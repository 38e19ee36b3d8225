/*
 * Settings that ChegssTask reads each trial: the dataset whose evaluator scores responses,
 * response button, feedback, keyboard, skip and submit options, timing, volumes, and the optional
 * adaptive difficulty algorithm.
 */
using EFMat;
using Chegss;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using NewMuri;
using NewMuri.Core;
using SimpleStimulusResponse.PART.StageInfoOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using TaskPattern;
using UnityEngine;

namespace Chegss
{
    public class ChegssTaskConfig : CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        public ChegssDataSource dataSource;

        /// <summary>
        /// Its Evaluator decides correctness in ChegssTask.IsCorrect.
        /// </summary>
        public ChegssDataset dataset;
        public bool taskOnly;
        public bool enableAssessment;
        public bool enablePractice;
        public bool enableRemedial;
        public bool enableNewTutorial;

        public MuriFeedbackSettings feedbackSettings;
        public bool useFeedbackContinueButton;
        /// <summary>
        /// Kept as double; ChegssTask narrows both to float for the response view.
        /// </summary>
        public double enabledResponseButtonOpacity;
        public double disabledResponseButtonOpacity;

        /// <summary>
        /// When true, ChegssTask feeds each trial's correctness to difficultyAlgorithm and ignores
        /// terminateAfterNTrials. For the standard algorithm, it also derives noise volume from
        /// difficulty.
        /// </summary>
        public bool useDifficultyAlgorithm { get; set; }
        public IAdaptiveDifficultyAlgorithm difficultyAlgorithm;
        public IItemSelector itemSelector { get; set; }

        public ChegssDatasetSourceAsset DatasetSourceAsset;
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }
        
        public ISimpleStimulusResponseStimulusOptions StimulusOptions { get; set; }
        public ISimpleStimulusResponseResponseOptions ResponseOptions { get; set; }

        public GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
        public bool useSubmitButton;
        public string submitButtonText;
        public bool enableSkip;
        public string skipButtonKey;
        
        /// <summary>
        /// ChegssTask reads this with an as cast to ChegssTimingConfig, so any other timing type
        /// arrives as null.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }

        public float MasterVolume { get; set; }

        /// <summary>
        /// Used as the noise volume whenever the difficulty-based volume does not apply.
        /// </summary>
        public float noiseVolume { get; set; }

        // set terminate after n trials
        // enter < 1 for any values if you want to run the entire dataset
        public int terminateAfterNTrials;
    }
}
