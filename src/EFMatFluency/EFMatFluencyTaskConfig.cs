/*
 * Holds the settings for the fluency task, extending the congruency task config with stage
 * toggles, timing, dataset and stimulus choices, number ranges, block sizes and feedback settings.
 * In the task class, TimingConfig is cast to EFMatFluencyTimingConfig and cueTime is passed into
 * the stimulus view config.
 */
using System;
using TaskPattern;
using UnityEngine.Serialization;
using EFMat;
using EFMatCongruency;
using NewMuri;
using UnityEngine;


namespace EFMatFluency
{
    public class EFMatFluencyTaskConfig : EFMatCongruencyTaskConfig
    {
        #region enums
        /// <summary>
        /// Bit flags, so screens combine with |; None is 0 and MockTrialIntro is bit 0, value 1.
        /// </summary>
        [Flags]
        public enum SkipScreens
        {        
            None = 0,
            MockTrialIntro = 1 << 0,
        }

        public enum FluencyDatasetList
        {
            QM = 0,
            WJ,
            /// <summary>
            /// MAX follows WJ, so it equals 2, the number of entries before it.
            /// </summary>
            MAX,
        }

        public enum KeypadType
        {
            Left = 0,
            Right = 1,
        }
        #endregion

        public EFMatLoggingMeta LoggingMeta { get; set; }
        public bool taskOnly = false;
        
        public bool enableNewTutorial = false;
        public bool enableTutorial = true;        
        public bool enablePractice = true;
        public bool enableRemedial = true;
        public bool enableAssessment = true;

        public SkipScreens skipScreens = SkipScreens.None;
        public bool showTimer = false;

        /// <summary>
        /// Typed as the interface; EFMatFluencyTask casts it to EFMatFluencyTimingConfig, so any
        /// other type leaves the task's timing reads null.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }

        public EFMatFluencyDataSource dataSource;
        public EFMatFluencyDataset dataset;
        public EFMatFluencyStimulusSet stimulusSet;
        /// <summary>
        /// 0 selects QM.
        /// </summary>
        public FluencyDatasetList datasetList = 0;
        /// <summary>
        /// By default the first range spans 6 to 10 and the second 11 to 14, so the two sets do not
        /// overlap.
        /// </summary>
        public int minSumFirstSet = 6;
        public int maxSumFirstSet = 10;
        public int minSumSecondSet = 11;
        public int maxSumSecondSet = 14;
        public bool usingRemedial = false;
        public int practiceErrorsForRemedial = 0;
        public KeypadType keypadType;
        public int numTrialsPerPracticeBlock = 6;
        public int numTrialsPerBlock = 21;
        public float cueTime = 1.0f;
        public float stimPrepDuration = 1.0f;
        public float cueDuration = 3.0f;
        public float highlightDuration = 1.0f;
        public int blockSampleCountPerNumberSet = 1;
        /// <summary>
        /// 60 * 3 = 180, the same default as EFMatFluencyTimingConfig.assessmentTimer.
        /// </summary>
        public double durationPerSet = 60 * 3;
        public bool randomSetFirst = true;
        public bool qmDataset = true;
        public bool wjDataset = false;
        public bool additionDataset = true;
        public bool subtractionDataset = false;
        public bool multiplicationDataset = false;
        public bool divisionDataset = false;
        public bool allOperationsDataset = false;
        public bool randomFixedDataset = true;
        public int numberSet = 1;
        public MuriFeedbackSettings feedbackSettings;
    }
}
