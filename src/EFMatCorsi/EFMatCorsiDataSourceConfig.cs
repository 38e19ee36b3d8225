/*
 * Holds the stage's Corsi choices that the data source reads: which phases are enabled or which
 * one runs alone, the practice and remedial length strings, the assessment's dataset config, and
 * the stimulus sets and type.
 */
using System.Collections.Generic;
using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// What the Corsi data source needs to make its datasets.
    /// </summary>
    public class EFMatCorsiDataSourceConfig : ITaskDataSourceConfig
    {
        public EFMatCorsiTaskConfig.TaskOnlyType taskOnlyType;
        public EFMatCorsiDatasetConfig corsiDatasetConfig;
        public bool enableNewTutorial;
        public bool enableTutorial;
        public bool enablePractice;
        public bool enableRemedial;
        public string fixedPracticeTrials;
        public string fixedRemedialTrials;
        public List<EFMatCorsiStimulusSet> stimulusSets;
        public EFMatCorsiDatasetItem.StimType stimType;
    }
}
