/*
 * Loads Back2 trial definitions from a JSON asset and packages them into named datasets. Configure
 * stores the config and builds the datasets at once. One loader pass supplies "default" from
 * fixedTrials, and "practice" and "remedial" from fixedPracticeTrials, while "tutorial" stays
 * empty. Each non-tutorial dataset gets an evaluator, then has every trial's timing overwritten by
 * the config's values. Builders fetch datasets by key through DatasetWithKey.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TaskPattern;
using NewBack2;
namespace Back2
{
    public class Back2Dataset
    {
        private Back2TrialEvaluator _evaluator;
        public List<Back2DatasetItem> Trials {get; protected set;}
        public Back2TrialEvaluator Evaluator { get {return _evaluator;} }

        public Back2Dataset CreateZeroTrials() 
        {
            Trials = new List<Back2DatasetItem>();
            return this;
        }

        /// <summary>
        /// A null loader yields an empty list. A non-empty fixedTrials string selects items by
        /// index; otherwise the dataset takes the loader's Items.
        /// </summary>
        public Back2Dataset CreateTrials(string fixedTrials, Back2DatasetConfigLoader loader = null)
        {
            Trials = new List<Back2DatasetItem>();
            if (loader == null) { return this; }
            if (!string.IsNullOrEmpty(fixedTrials)) {
                return CreateFixedTrials(fixedTrials, loader);
            }
            Trials = loader.Items;
            return this;
        }

        private Back2Dataset CreateFixedTrials(string fixedTrials, Back2DatasetConfigLoader loader)
        {
            // Whitespace is stripped before splitting on commas, and empty entries are dropped.
            // For example, " 3, 0,x,,12" with 10 loaded items gives "3","0","x","12". It keeps
            // items 3 then 0, and drops "x" (parsed to int.MaxValue) and 12 as out of range. A
            // repeated index adds that item again.
            string[] trialIndexes = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c)))
                .Split(",", System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < trialIndexes.Length; i++) {                
                int index = StringToInt(trialIndexes[i]);
                if (index < 0 || index >= loader.Items.Count) {
                    continue;
                }
                Trials.Add(loader.Items[index]);
            } 
            return this;
        }

        /// <summary>
        /// Returns int.MaxValue when the text is not a number, which CreateFixedTrials then rejects
        /// as out of range.
        /// </summary>
        private int StringToInt(string s) 
        {
            int i = int.MaxValue;
            try  {
                i = int.Parse(s);
            } catch (System.FormatException) {
                //Ignore value if we dont have a number in the string.
            } 
            return i;
        }

        public Back2Dataset CreateEvaluator()
        {
            _evaluator = new Back2TrialEvaluator();
            return this;
        }
    }

    public class Back2DatasetItem
    {
        public string cue;
        public string category;
        public string probe;
        public string task;
        public string responseTyp;
        public string sceneItemMemory;
        public string faceItemMemory;
        public string responseLevel;
        public string inputGateSwitch;
        public string outputGateSwitch;
        public string responseSwitch;

        public int correctResponse;
        /// <summary>
        /// Defaults that ApplyTiming overwrites in the default, practice and remedial datasets.
        /// </summary>
        public float itiDurationSec = 1f;
        public float stimDisplayTime = 2f;
        public float trialTimoutTime = 10f;
        public float noResponseRequiredTimeoutTime = 5f;
    }
    public class Back2DataSource: TaskPattern.ITaskDataSource
    {
        Back2DataSourceConfig _config;
        Dictionary<string, Back2Dataset> _datasets;


        public void Configure(ITaskDataSourceConfig config)
        {
            _config = config as Back2DataSourceConfig;
            CreateDataSets();
        }

        private void CreateDataSets()
        {
            // Load returns the base loader type, so it is cast back to Back2DatasetConfigLoader
            // for CreateTrials.
            DatasetConfigLoader loader = new Back2DatasetConfigLoader().Load(null, _config.datasetSourceAssetSet.GetJsonText(_config.datasetId, _config.trialJsonFile)) ;

            _datasets = new Dictionary<string, Back2Dataset>();
            _datasets.Add("default", new Back2Dataset().CreateTrials(_config.fixedTrials, (Back2DatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("practice", new Back2Dataset().CreateTrials(_config.fixedPracticeTrials, (Back2DatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("remedial", new Back2Dataset().CreateTrials(_config.fixedPracticeTrials, (Back2DatasetConfigLoader)loader).CreateEvaluator());
            _datasets.Add("tutorial", new Back2Dataset().CreateZeroTrials());
            // Timing is applied after trial creation, so the config's values replace each item's
            // field defaults.
            ApplyTiming(_datasets["default"]);
            ApplyTiming(_datasets["practice"]);
            ApplyTiming(_datasets["remedial"]);
        }

        private void ApplyTiming(Back2Dataset dataset)
        {
            foreach (var trial in dataset.Trials) {
                trial.itiDurationSec                = _config.timingConfig.itiDurationSec;
                trial.stimDisplayTime               = _config.timingConfig.stimDisplayTime;
                trial.trialTimoutTime               = _config.timingConfig.trialTimoutTime;
                trial.noResponseRequiredTimeoutTime = _config.timingConfig.noResponseRequiredTimeoutTime;
            }
        }
    
        /// <summary>
        /// An unknown key logs an error and returns null instead of throwing.
        /// </summary>
        public virtual Back2Dataset DatasetWithKey(string key) {
            if (!_datasets.ContainsKey(key)) { 
                Debug.LogError("[Back2DataSource] DatasetWithKey - ERROR: invalid key: " + key + "\n");
                return null; 
            }
            return _datasets[key];
       }
    }
    
    public class Back2TrialEvaluator: ITrialEvaluator
    {
        /// <summary>
        /// Correct only on an exact match: correctResponse 2 with selectedValue 2 gives true, with
        /// 0 false.
        /// </summary>
        public bool Evaluate(Back2DatasetItem trialConfig, int selectedValue)
        {
            return trialConfig.correctResponse == selectedValue;
        }
    }
}
