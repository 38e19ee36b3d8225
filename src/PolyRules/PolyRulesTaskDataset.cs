/*
 * Holds the trial list for one dataset and grows it on demand. CreateTrials resets the state,
 * builds the default shape, picks the fixed or random generator by the type of the generation
 * properties and makes the first trial. NextTrial advances the index, generates trials until that
 * index exists and creates an evaluator for the returned trial. Trials get a swap flag at random
 * intervals drawn from the configured range.
 */
using System.Collections.Generic;
using BGC.Parameters.Algorithms;
using NewMuri;
using TaskPattern;
using UnityEngine;

namespace PolyRules
{
    public class PolyRulesTaskDataset : ITaskDataset
    {
        IAlgorithm algorithm;
        private readonly PolyRulesTaskDatasetConfig config;

        private List<PolyRulesTaskDatasetItem> trials = null;

        private PolyRulesRandomTrialGenerator randomTrialGenerator;
        private PolyRulesFixedTrialGenerator fixedTrialGenerator;

        public PolyRulesTaskDatasetItem Trial { get; protected set; }

        private PolyRulesTrialDataConfigSet trialDataConfigSet => config.TrialDataConfigs;
        
        private int trialsSinceSwap = 0;
        private int trialsForNextSwap = 0;

        public PolyRulesTaskTrialEvaluator Evaluator { get; protected set; }

        /// <summary>
        /// Index of the current trial; -1 means NextTrial has not been called yet.
        /// </summary>
        private int _trialIndex = -1;

        public string IntroText1 => config.TrialDataConfigs.introText1;
        public string IntroText2 => config.TrialDataConfigs.introText2;
        
        public PolyRulesTaskDataset(PolyRulesTaskDatasetConfig config)
        {
            this.config = config;
        }

        protected PolyRulesTaskTrialEvaluator CreateEvaluator(PolyRulesTaskDatasetItem trial)
        {
            return new PolyRulesTaskTrialEvaluator(trial);
        }

        public PolyRulesTaskDataset CreateTrials()
        {
            _trialIndex = -1;
            trials = new List<PolyRulesTaskDatasetItem> {};
            
            // Starting at -1 makes the first generated trial count as 0, so with an interval of 3
            // the first swap falls on the fourth trial.
            trialsSinceSwap = -1;
            trialsForNextSwap = GetRandomNumTrialsForNextSwap();

            var defaultShape = ShapeBuildInstructions.GenericShape;
            trialDataConfigSet.defaultShape.ApplyTo(defaultShape, true);
            
            if (config.TrialGenerationProps is FixedTrialGenerationProperties fixedGenProps)
            {
                fixedTrialGenerator = new PolyRulesFixedTrialGenerator(trialDataConfigSet, fixedGenProps, defaultShape);
            }
            else if (config.TrialGenerationProps is RandomTrialGenerationProperties randomGenProps)
            {
                randomTrialGenerator = new PolyRulesRandomTrialGenerator(trialDataConfigSet, randomGenProps, defaultShape);
            }
            
            EnsureEnoughTrials(1);
            return this;
        }

        private int GetRandomNumTrialsForNextSwap()
        {
            // Adding 1 makes the maximum reachable, because Unity's integer Random.Range excludes
            // it; with 2 and 4 the interval is 2, 3 or 4.
            return UnityEngine.Random.Range(config.MinTrialsBetweenSwaps, config.MaxTrialsBetweenSwaps + 1);
        }

        private void EnsureEnoughTrials(int count)
        {
            while (trials.Count < count)
            {
                GenerateTrial();
            }
        }

        private void GenerateTrial()
        {
            trialsSinceSwap++;
            var swap = false;
            if (trialsSinceSwap >= trialsForNextSwap)
            {
                swap = true;
                trialsSinceSwap = 0;
                trialsForNextSwap = GetRandomNumTrialsForNextSwap();
            }
            
            PolyRulesTaskDatasetItem trial = null;
            // Properties of neither generator type add a null trial.
            if (config.TrialGenerationProps is FixedTrialGenerationProperties)
            {
                trial = fixedTrialGenerator.GenerateTrial(swap);
            }
            else if (config.TrialGenerationProps is RandomTrialGenerationProperties)
            {
                trial = randomTrialGenerator.GenerateTrial(swap);
            }
            
            trials.Add(trial);
        }

        public virtual PolyRulesTaskDatasetItem NextTrial()
        {
            _trialIndex++;

            // Only one new trial is generated when the index moves just past the end, and earlier
            // trials stay in the list.
            EnsureEnoughTrials(_trialIndex+1);
            
            Trial = trials[_trialIndex];
            Evaluator = CreateEvaluator(Trial);

            return Trial;
        }
    }
}
