/*
 * Builds and serves the keyed datasets that CoreSpan task builders draw trials from. Configure
 * must run first: it casts the config and calls CreateDataSets, which decides which keys exist.
 * Tutorial, practice and remedial datasets get a fixed algorithm whose trial string comes either
 * from a default or from a comma-separated list of custom sequences. Assessment datasets use the
 * configured algorithm. DatasetWithKey and StimulusSetWithKey are plain lookups. StimulusSets has
 * a public setter and is not filled here.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.SequenceType;
using System.Linq;
using System;
using TaskPattern;
using System.Collections.Generic;
using UnityEngine;
using Stimuli;


namespace CoreSpan
{
    public class CoreSpanDataSource : ITaskDataSource
    {
        /// <summary>
        /// Configure expects a CoreSpanDataSourceConfig. The as-cast leaves null for any other
        /// type.
        /// </summary>
        private CoreSpanDataSourceConfig _config;
        /// <summary>
        /// Keyed by "tutorial", "practice", "remedial" and "assessment", and rebuilt as a new
        /// dictionary on each Configure.
        /// </summary>
        private Dictionary<string, CoreSpanDataset> _datasets;

        /// <summary>
        /// Searched by StimulusSetWithKey. While it is null, every lookup returns null.
        /// </summary>
        public List<CoreSpanStimulusSet> StimulusSets { get; set; }
        
        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as CoreSpanDataSourceConfig;

            // Build the datasets
            CreateDataSets();
        }

        /// <summary>
        /// Branch order matters. enableTutorial wins over taskOnlyType, so a tutorial run registers
        /// only the tutorial dataset. Task-only mode always adds practice and remedial, whatever
        /// enablePractice and enableRemedial say. Otherwise remedial is added only together with
        /// practice, and assessment is always added. Dictionary.Add throws on a duplicate key, and
        /// each branch adds each key at most once.
        /// </summary>
        protected virtual void CreateDataSets()
        {
            _datasets = new Dictionary<string, CoreSpanDataset>();

            // The tutorial and practice datasets have fixed sequence lengths.

            if (_config.enableTutorial)
            {
                AddTutorial();
            }
            else if (_config.taskOnlyType != CoreSpanTaskConfig.TaskOnlyType.False)
            {
                AddPractice(); 
                AddRemedial();
                
                // Uses the same "assessment" key as AddAssessment, so
                // CoreSpanAssessmentTaskBuilder finds this dataset in task-only mode as well.
                AddTaskOnlyTask();
            }
            else 
            {
                if (_config.enablePractice)
                {
                    AddPractice();
                    if (_config.enableRemedial)
                    {
                        AddRemedial();
                    }
                }



                AddAssessment();
            }
        }

        protected void AddTaskOnlyTask()
        {
            AddDataset("assessment", _config.coreSpanDatasetConfig.DifficultyAlgorithm,
                _config.coreSpanDatasetConfig.SequenceType, null);
        }

        /// <summary>
        /// Without custom trials the Trials string stays "2,2,3,3". In the custom branch each entry
        /// is replaced by the length of one custom sequence.
        /// </summary>
        private void AddPractice()
        {
            CoreSpanFixedAlgorithm fixedAlgorithm = new CoreSpanFixedAlgorithm{ Trials = "2,2,3,3" };

            if (!string.IsNullOrEmpty(_config.customPracticeTrials))
            {
                String trialCountString = "";
                List<string> customList = new List<string>();
                // Splits on commas, trims each entry and drops blanks. For example "A3B, 4C5D, ,"
                // becomes ["A3B", "4C5D"].
                customList = _config.customPracticeTrials
                    .Split(',')
                    .Select(x => x.Trim()) 
                    .Where(x => !string.IsNullOrWhiteSpace(x)) .ToList(); 

                // Joins the entry lengths, so ["A3B", "4C5D"] gives "3, 4". The separator is ", ",
                // not the bare comma of the default. If every entry was blank, the list is empty
                // and Trials becomes "".
                for (int i = 0; i < customList.Count; i++)
                {
                    if (i == customList.Count - 1)
                    {
                        trialCountString += customList[i].Length;
                        break;
                    }
                    else
                    {
                        trialCountString += $"{customList[i].Length}, ";
                    }
                }

                fixedAlgorithm.Trials = trialCountString;
                // The raw string goes to the sequence type, while the cleaned list goes to the
                // dataset. CoreSpanDataset takes trials from that list only when the sequence type
                // is a CustomCoreSpanSequencesType.
                var _sequenceType = new CustomCoreSpanSequences
                {
                    CustomSequencesString = _config.customPracticeTrials
                };

                AddDataset("practice", fixedAlgorithm, _sequenceType, customList);
            }
            else
            {
                AddDataset("practice", fixedAlgorithm, _config.coreSpanDatasetConfig.SequenceType, null);
            }
        }

        /// <summary>
        /// Parses exactly like AddPractice, but reads customRemedialTrials and registers under
        /// "remedial".
        /// </summary>
        private void AddRemedial()
        {
            CoreSpanFixedAlgorithm fixedAlgorithm = new CoreSpanFixedAlgorithm{ Trials = "2,2,3,3" };

            if (!string.IsNullOrEmpty(_config.customRemedialTrials))
            {
                String trialCountString = "";
                List<string> customList = new List<string>();

                customList = _config.customRemedialTrials.Split(',')
                    .Select(x => x.Trim())
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .ToList();

                for (int i = 0; i < customList.Count; i++)
                {
                    if (i == customList.Count - 1)
                    {
                        trialCountString += customList[i].Length;
                        break;
                    }
                    else
                    {
                        trialCountString += $"{customList[i].Length}, ";
                    }
                }

                fixedAlgorithm.Trials = trialCountString;
                var _sequenceType = new CustomCoreSpanSequences
                {
                    CustomSequencesString = _config.customRemedialTrials
                };

                AddDataset("remedial", fixedAlgorithm, _sequenceType, customList);
            }
            else
            {
                AddDataset("remedial", fixedAlgorithm, _config.coreSpanDatasetConfig.SequenceType, null);
            }
        }

        /// <summary>
        /// Parses like AddPractice, but reads customTutorialTrials, and its default trial string is
        /// "2,3".
        /// </summary>
        private void AddTutorial()
        {
            CoreSpanFixedAlgorithm fixedAlgorithm = new CoreSpanFixedAlgorithm{ Trials = "2,3" };

            if (!string.IsNullOrEmpty(_config.customTutorialTrials))
            {
                String trialCountString = "";

                List<string> customList = new List<string>();

                customList = _config.customTutorialTrials.Split(',')
                    .Select(x => x.Trim())
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .ToList();

                for (int i = 0; i < customList.Count; i++)
                {
                    if (i == customList.Count - 1)
                    {
                        trialCountString += customList[i].Length;
                        break;
                    }
                    else
                    {
                        trialCountString += $"{customList[i].Length}, ";
                    }
                }

                fixedAlgorithm.Trials = trialCountString;
                var _sequenceType = new CustomCoreSpanSequences
                {
                    CustomSequencesString = _config.customTutorialTrials
                };

                AddDataset("tutorial", fixedAlgorithm, _sequenceType, customList);
            }
            else
            {
                AddDataset("tutorial", fixedAlgorithm, _config.coreSpanDatasetConfig.SequenceType, null);
            }
        }

        private void AddAssessment()
        {
            AddDataset("assessment", _config.coreSpanDatasetConfig.DifficultyAlgorithm,
                _config.coreSpanDatasetConfig.SequenceType, null);
        }

        /// <summary>
        /// Only wraps the algorithm, the sequence type and the list in a dataset. Nothing is
        /// initialized until that dataset's first NextTrial call.
        /// </summary>
        private void AddDataset(string key, IAdaptiveDifficultyAlgorithm algorithm, ISequencesType sequencesType,
            List<string> customList)
        {

            CoreSpanDataset dataset = new CoreSpanDataset(
                new CoreSpanDatasetConfig
                {
                    DifficultyAlgorithm = algorithm,
                    SequenceType = sequencesType,
                    customList = customList
                }
            );

            _datasets.Add(key, dataset);
        }

        /// <summary>
        /// A missing key logs an error and returns null instead of throwing. For example, asking
        /// for "practice" after practice was disabled gives null.
        /// </summary>
        public virtual CoreSpanDataset DatasetWithKey(string key)
        {
            if (!_datasets.ContainsKey(key))
            {
                Debug.LogError($"[CoreSpanDataSource] DatasetWithKey - ERROR: invalid key: {key}\n");
                return null;
            }

            return _datasets[key];
        }

        /// <summary>
        /// Linear search that returns the first set whose key equals the argument, or null when
        /// nothing matches.
        /// </summary>
        public virtual CoreSpanStimulusSet StimulusSetWithKey(string key)
        {
            if (StimulusSets == null)
            {
                return null;
            }

            CoreSpanStimulusSet stimulusSet = null;

            for (int i = 0; i < StimulusSets.Count; i++)
            {
                if (StimulusSets[i].key == key)
                {
                    stimulusSet = StimulusSets[i];
                    break;
                }
            }

            return stimulusSet;
        }
    }
}
