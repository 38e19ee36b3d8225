/*
 * Holds the settings for a DmccAxCpt run: dataset file names, fixed-trial strings, and the data
 * source, dataset and stimulus set objects. It also has flags for which stages are enabled,
 * response button and font settings, and logging, timing and keyboard interfaces. DmccAxCptTask
 * reads dataset.Evaluator for scoring, casts TimingConfig to DmccAxCptTimingConfig and casts
 * LoggingMeta to PartLoggingMeta. It passes KeyboardConfig to the trial and response view.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TaskPattern;
using NewMuri.Core;
using NewDmccAxCpt;
using JALVOTIA.Core;

namespace DmccAxCpt
{
    public class DmccAxCptTaskConfig: CoreTaskConfig, ITaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
    {
        //Dataset file names
        public string                                   datasetId;
        public string                                   trialJsonFile;

        //Data
        public DmccAxCptDataSource                      dataSource;
        /// <summary>
        /// Its Evaluator decides isCorrect for every evaluated trial in DmccAxCptTask.
        /// </summary>
        public DmccAxCptDataset                         dataset;
        public DmccAxCptStimulusSet                     stimulusSet;

        //Config
        public bool                                     taskOnly;
        public bool                                     enableTutorial;
        public bool                                     enablePractice;
        public bool                                     enableRemedial;
        public bool                                     enableTutorial2;
        public bool                                     enablePractice2;
        public bool                                     enableRemedial2;

        //view config
        public string                                   leftButtonText;
        public string                                   rightButtonText;
        public double                                   enabledResponseButtonOpacity;
        public double                                   disabledResponseButtonOpacity;
        public int                                      fontSize;
        public string                                   itiColor;

        public string                                   fixedTrials;
        public string                                   fixedPracticeTrials;
        public string                                   fixedPracticeTrials2;

        //font style:
        public DmccAxCPTFonts                           fontName;
        public TMPro.FontStyles                         fontStyle;

        //Logging interface
        public ICoreTaskLoggingMeta LoggingMeta { get; set; }

        /// <summary>
        /// Font choices by name; the chosen value is stored in fontName.
        /// </summary>
        public enum DmccAxCPTFonts
        {
            OpenSans,
            Veranda,
        }

        /// <summary>
        /// Typed as the general interface; DmccAxCptTask's as casts give null unless it is a
        /// DmccAxCptTimingConfig.
        /// </summary>
        public ITaskTimingConfig TimingConfig { get; set; }

        public JALVOTIA.Core.NewGeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
    }
}
