/*
 * Builds GoNoGo trials on demand and serves them one at a time. Each trial is a collectible
 * stimulus with a start time and a duration, drawn either from weighted blocks or from an item
 * selector over a listed trial file. Alongside the trials it grows one list of navigation stimuli,
 * and five adaptive difficulty algorithms set each stimulus's interval, response window, lane
 * count, direction count and discriminability. CreateTrials must run first: it initializes the
 * algorithms, selector and default shape and builds the first trial. NextTrial then feeds
 * navigation results to the algorithms and extends the navigation list before returning the
 * current trial.
 */
using System.Collections.Generic;
using System.Linq;
using LightJson;
using LightJson.Serialization;
using NewMuri;
using UnityEngine;
using Random = UnityEngine.Random;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using PolyRules;
using TaskPattern;

namespace GoNoGo
{
    public class GoNoGoTaskDataset : ITaskDataset
    {
        // not to be changed outside of this class
        public GoNoGoTaskDatasetItem Trial { get; protected set; }

        /// <summary>
        /// Supplies both the task-wide settings (through taskConfig) and the parsed dataset file
        /// (TrialStimulusConfigs).
        /// </summary>
        private readonly GoNoGoTaskDatasetConfig config;
        private GoNoGoTaskConfig taskConfig => config.TaskConfig;
        /// <summary>
        /// Append-only, so a trial's position is its index; _trialIndex points into it and
        /// EnsureEnoughTrials grows it.
        /// </summary>
        private List<GoNoGoTaskDatasetItem> trials = new List<GoNoGoTaskDatasetItem>();
        /// <summary>
        /// One list for the whole dataset; every served trial receives this same reference, so
        /// earlier trials also see stimuli appended later.
        /// </summary>
        private List<GoNoGoNavigationStimulus> sharedNavStimuli = new List<GoNoGoNavigationStimulus>();
        /// <summary>
        /// Highest navigation index reported by any result so far, or -1 before any; it limits how
        /// far ahead stimuli are generated.
        /// </summary>
        private int lastNavIndexRespondedTo = -1;

        /// <summary>
        /// Maps difficulty onto the onset-to-onset gap between navigation stimuli, using its
        /// MaximumDifficulty as the top of the input range.
        /// </summary>
        private IAdaptiveDifficultyAlgorithmWithMaxDifficulty navIntervalAlgorithm;
        /// <summary>
        /// Maps difficulty onto the response window of each navigation stimulus, in the same way as
        /// the interval algorithm.
        /// </summary>
        private IAdaptiveDifficultyAlgorithmWithMaxDifficulty navResponseDurationAlgorithm;
        /// <summary>
        /// Its difficulty, minus one, indexes NumDirsDifficulties (and NumDirsDifficultiesMin when
        /// counts are randomized).
        /// </summary>
        private IAdaptiveDifficultyAlgorithm numDirsAlgorithm;
        /// <summary>
        /// Its difficulty, minus one, indexes NumLanesDifficulties.
        /// </summary>
        private IAdaptiveDifficultyAlgorithm numLanesAlgorithm;
        /// <summary>
        /// Its difficulty picks the DiscriminabilityDifficultyLevel that is stamped on each new
        /// navigation stimulus.
        /// </summary>
        private IAdaptiveDifficultyAlgorithm discriminabilityAlgorithm;

        /// <summary>
        /// Sum of the durations of all generated trials, which is the start time given to the next
        /// generated trial.
        /// </summary>
        private float trialsTotalDuration = 0;

        /// <summary>
        /// Starts at -1 so that the first NextTrial(null) moves it to 0.
        /// </summary>
        private int _trialIndex = -1;

        /// <summary>
        /// Used only when the dataset file defines no generation blocks.
        /// </summary>
        private IItemSelector itemSelector;

        /// <summary>
        /// Built once in CreateTrials and cloned for each stimulus, so per-trial properties never
        /// alter it.
        /// </summary>
        private PolyRules.ShapeBuildInstructions defaultShape;

        /// <summary>
        /// Rebuilt by NextTrial for every served trial.
        /// </summary>
        public GoNoGoTaskTrialEvaluator Evaluator { get; protected set; }

        public GoNoGoTaskDataset( GoNoGoTaskDatasetConfig config ) 
        {
            this.config = config;
        }

        /// <summary>
        /// Builds an evaluator bound to one trial; NextTrial calls it after setting Trial.
        /// </summary>
        protected GoNoGoTaskTrialEvaluator CreateEvaluator(GoNoGoTaskDatasetItem trial)
        {
            return new GoNoGoTaskTrialEvaluator(trial);
        }

        /// <summary>
        /// Returns this so the call can be chained after the constructor. With no trial stimulus
        /// configs it logs and returns early, leaving the algorithms, selector, shape and trial
        /// list uninitialized.
        /// </summary>
        public GoNoGoTaskDataset CreateTrials()
        {
            if ( config.TrialStimulusConfigs == null )
            {
                Debug.LogError("Cannot create GoNoGo trials with no trial data");
                return this;
            }

            // configure the difficulty algorithms
            numLanesAlgorithm = config.TaskConfig.NumLanesAlgorithm;
            // Each algorithm is reset and then, where saved state exists, restored from it.
            InitializeAlgorithm(numLanesAlgorithm, taskConfig.SerializedNumLanesAlgorithmState);
            numDirsAlgorithm = config.TaskConfig.NumDirsAlgorithm;
            InitializeAlgorithm(numDirsAlgorithm, taskConfig.SerializedNumDirsAlgorithmState);
            navIntervalAlgorithm = config.TaskConfig.NavIntervalAlgorithm;
            InitializeAlgorithm(navIntervalAlgorithm, taskConfig.SerializedNavIntervalAlgorithmState);
            navResponseDurationAlgorithm = config.TaskConfig.NavResponseDurationAlgorithm;
            InitializeAlgorithm(navResponseDurationAlgorithm, taskConfig.SerializedNavResponseDurationAlgorithmState);
            discriminabilityAlgorithm = config.TaskConfig.DiscriminabilityDifficultyAlgorithm;
            InitializeAlgorithm(discriminabilityAlgorithm, taskConfig.SerializedDiscriminabilityDifficultyAlgorithmState);

            itemSelector = config.TaskConfig.ItemSelector;
            itemSelector.Initialize();

            // The generic shape receives the dataset's default shape properties, and the result is
            // the base for every stimulus.
            defaultShape = PolyRules.ShapeBuildInstructions.GenericShape;
            config.TrialStimulusConfigs.defaultShape.ApplyTo(defaultShape, true);

            // Makes one trial ready before the first NextTrial call.
            EnsureEnoughTrials(1);

            return this;
        }

        /// <summary>
        /// Always calls Initialize. Saved state is then applied only when it is non-null and the
        /// algorithm supports serialization; otherwise the freshly initialized state stays.
        /// </summary>
        protected static void InitializeAlgorithm(IAdaptiveDifficultyAlgorithm algorithm, JsonValue serializedState)
        {
            algorithm.Initialize();
            if (!serializedState.IsNull 
                    && algorithm is ISerializableAdaptiveDifficultyAlgorithm serializableAlgorithm)
            {
                serializableAlgorithm.DeserializeState(serializedState, true);
            }
        }

        /// <summary>
        /// Generates trials until at least count exist; when there are already enough, it does
        /// nothing.
        /// </summary>
        private void EnsureEnoughTrials( int count )
        {
            while (trials.Count < count)
            {
                GenerateTrial();
            }
        }

        /// <summary>
        /// Appends exactly one trial, using blocks when GenerateTrialData has any and the trialData
        /// list otherwise. In both paths the trial starts at trialsTotalDuration, which then grows
        /// by the trial's duration.
        /// </summary>
        private void GenerateTrial()
        {
            // if a trial generation schema is defined, generate trial from that schema
            if (config.TrialStimulusConfigs.generateTrialData?.blocks != null
                    && config.TrialStimulusConfigs.generateTrialData.blocks.Count > 0)
            {
                // find the current block based on trial count
                var blocks = config.TrialStimulusConfigs.generateTrialData.blocks;
                // The block is chosen by how many trials already exist, not by _trialIndex.
                int currentBlockIndex = GetCurrentBlockIndexForGeneratedTrials(blocks);

                // if no block was determined, use the final block
                if (currentBlockIndex == -1)
                {
                    // Once every block's trialCount is used up, the last block keeps supplying
                    // trials. For example, with counts 5 and 3, the ninth trial and every later
                    // one come from block 1.
                    currentBlockIndex = blocks.Count - 1;
                }

                // get a weighted-random trial from the block
                GoNoGoTrialDataConfig trialDataConfig = GetWeightedRandomTrialFromBlock(blocks[currentBlockIndex].trialData);

                // create the stimulus item
                var newCollectible = CreateCollectibleStimulusItem(trialDataConfig, defaultShape, trialsTotalDuration);

                // append trial
                var trialDuration = (float)trialDataConfig.TrialDuration;
                // A trial-level CorrectProperties takes priority; otherwise the dataset-wide one
                // is used.
                trials.Add(new GoNoGoTaskDatasetItem
                {
                    CorrectProperties = trialDataConfig.CorrectProperties ?? config.TrialStimulusConfigs.correctProperties,
                    CollectibleStimulus = newCollectible,
                    StartTime = trialsTotalDuration,
                    Duration = trialDuration
                });
                // Keeps trials back to back: the next trial's start time equals this trial's end.
                trialsTotalDuration += trialDuration;
            }
            // otherwise, generate trial from trial data file listing
            else
            {
                // The selector decides which listed trial comes next; only its index is used.
                int nextItemIndex = itemSelector.GetNextItem();

                if (nextItemIndex >= config.TrialStimulusConfigs.trialData.Count)
                {
                    // Only an index past the end is clamped. For example, with 6 entries a
                    // returned 9 becomes 5.
                    Debug.LogError($"Item Selector returned index ({nextItemIndex}) greater than number of options in JSON ({config.TrialStimulusConfigs.trialData.Count})! Clamping it...");
                    nextItemIndex = config.TrialStimulusConfigs.trialData.Count - 1;
                }

                // Entries in trialData may be chosen repeatedly; the list is read and never
                // consumed.
                GoNoGoTrialDataConfig trialDataConfig = config.TrialStimulusConfigs.trialData[nextItemIndex];

                // create the stimulus item
                var newCollectible = CreateCollectibleStimulusItem(trialDataConfig, defaultShape, trialsTotalDuration);

                // append trial
                var trialDuration = (float)trialDataConfig.TrialDuration;
                trials.Add(new GoNoGoTaskDatasetItem
                {
                    CorrectProperties = trialDataConfig.CorrectProperties ?? config.TrialStimulusConfigs.correctProperties,
                    CollectibleStimulus = newCollectible,
                    StartTime = trialsTotalDuration,
                    Duration = trialDuration
                });
                trialsTotalDuration += trialDuration;
            }

        }

        /// <summary>
        /// Walks the cumulative trial counts and returns the first block whose range still covers
        /// trials.Count, or -1 once past all of them. For example, with counts [5, 3], counts 0–4
        /// give 0, counts 5–7 give 1, and 8 or more give -1.
        /// </summary>
        protected int GetCurrentBlockIndexForGeneratedTrials( List<GoNoGoGenerateTrialDataConfigBlock> blocks )
        {
            int passedTrials = 0;
            for (  int i=0; i < blocks.Count; i++ )
            {
                if( trials.Count < passedTrials + blocks[i].trialCount)
                {
                    return i;
                }
                passedTrials += blocks[i].trialCount;
            }
            return -1;
        }

        /// <summary>
        /// Picks an entry with probability proportional to Weight. For example, weights 1 and 3
        /// make the sum 4; a draw of 2.5 passes the running sum 1, stops at 4 and returns the
        /// second entry. With all weights zero the draw is 0 and the first entry is returned. The
        /// final return covers a draw that floating-point rounding leaves just above the last
        /// running sum.
        /// </summary>
        protected GoNoGoTrialDataConfig GetWeightedRandomTrialFromBlock( List<GoNoGoTrialDataConfig> trialDataConfigs )
        {
            double weightSum = 0;
            for( int i=0; i < trialDataConfigs.Count; i++ )
            {
                weightSum += trialDataConfigs[i].Weight;
            }

            float randomValue = Random.Range(0, (float)weightSum);

            // randomly select a trial config
            double checkSum = 0;
            for( var i=0; i < trialDataConfigs.Count; i++)
            {
                checkSum += trialDataConfigs[i].Weight;
                if( randomValue <= checkSum)
                {
                    return trialDataConfigs[i];
                }
            }
            return trialDataConfigs[trialDataConfigs.Count - 1];
        }

        /// <summary>
        /// Clones the default shape and layers the trial's own Properties on top. It turns the
        /// trial-relative AppearTime into an absolute time by adding trialStartTime, and keeps
        /// ResponseDuration at least 0.001.
        /// </summary>
        private GoNoGoCollectibleStimulus CreateCollectibleStimulusItem(
            GoNoGoTrialDataConfig trialDataConfig,
            PolyRules.ShapeBuildInstructions defaultShape,
            float trialStartTime)
        {
            // grab the poly rules properties
            var shapeInstructions = defaultShape.Clone();
            
            // apply ONLY trial-specific properties (if they exist)
            trialDataConfig.Properties.ApplyTo(shapeInstructions, true);
            
            // create the poly rules object
            return new GoNoGoCollectibleStimulus
            {
                ShapeBuildInstructions = shapeInstructions,
                AppearTime = trialStartTime + (float)trialDataConfig.AppearTime,
                VisibleDuration = (float)trialDataConfig.VisibleDuration,
                ResponseDuration = Mathf.Max((float)trialDataConfig.ResponseDuration, 0.001f),
                IsCorrect = trialDataConfig.IsCorrect
            };
        }

        /// <summary>
        /// Adds to the shared list of navStimuli.
        /// </summary>
        /// <param name="endTime">The time to end at</param>
        private void ExtendNavStimuli(float endTime)
        {
            // Read at call time, so stimuli made in this call use the difficulty in effect now,
            // and all of them share one level.
            var discriminabilityDifficultyLevel = taskConfig.DiscriminabilityDifficultyConfig.GetLevel(discriminabilityAlgorithm.Difficulty);

            // NOTE: NavInterval is defined as the time between the onset of the previous nav stimulus and the onset of the next nav stimulus
            float navInterval = RemapUnclamped(1, navIntervalAlgorithm.MaximumDifficulty,
                taskConfig.MinNavInterval, taskConfig.MaxNavInterval, navIntervalAlgorithm.Difficulty);
            // Difficulty 1 gives the Min setting and MaximumDifficulty gives the Max setting, and
            // values in between or outside extrapolate linearly. For example, with maximum 5, Min
            // 2 and Max 0.5, difficulty 3 gives t = 0.5 and 1.25.
            float navResponseDuration = RemapUnclamped(1, navResponseDurationAlgorithm.MaximumDifficulty,
                taskConfig.MinNavResponseDuration, taskConfig.MaxNavResponseDuration, navResponseDurationAlgorithm.Difficulty);

            // Difficulty is 1-based while the list is 0-based, and the index is clamped to the
            // list. For example, difficulty 7 with four entries uses index 3.
            var numLanesDifficultyIndex = Mathf.Clamp(numLanesAlgorithm.Difficulty - 1, 0, taskConfig.NumLanesDifficulties.Count - 1);
            int numLanes = taskConfig.NumLanesDifficulties[numLanesDifficultyIndex];
            // At least one lane is kept, so CalcLaneBounds always receives a positive count.
            numLanes = Mathf.Max(1, numLanes);

            var numDirsDifficultyIndex = Mathf.Clamp(numDirsAlgorithm.Difficulty - 1, 0, taskConfig.NumDirsDifficulties.Count - 1);
            int count = taskConfig.NumDirsDifficulties[numDirsDifficultyIndex];
            // A negative configured count becomes 0, which produces an empty direction list.
            count = Mathf.Max(0, count);

            if (taskConfig.RandomizeNumDirs)
            {
                var numDirsMinDifficultyIndex = Mathf.Clamp(numDirsAlgorithm.Difficulty - 1, 0, taskConfig.NumDirsDifficultiesMin.Count - 1);
                var countMin = taskConfig.NumDirsDifficultiesMin[numDirsMinDifficultyIndex];
                countMin = Mathf.Max(0, countMin);
                // The integer Random.Range excludes its upper bound, hence the +1. For example,
                // countMin 1 and count 3 give 1, 2 or 3 directions.
                count = Random.Range( countMin, count + 1 );
            }

            float currentStartT;
            int currentStartLane;
            int currentNavIndex;

            // The first stimulus starts at FirstNavTimeOffset in lane 0. Later ones continue one
            // current interval after the last stimulus's onset, from the lane where it ended.
            if (sharedNavStimuli.Count == 0)
            {
                currentStartT = taskConfig.FirstNavTimeOffset;
                currentStartLane = 0;
                currentNavIndex = 0;
            }
            else
            {
                var lastNav = sharedNavStimuli[sharedNavStimuli.Count - 1];
                currentStartT = lastNav.AppearTime + navInterval;
                currentStartLane = lastNav.EndLane;
                currentNavIndex = sharedNavStimuli.Count;
            }

            // Only onsets strictly before endTime are created; a stimulus at exactly endTime waits
            // for a later call.
            while (currentStartT < endTime)
            {
                int startLane = currentStartLane;

                // find nav trial data if present
                GoNoGoNavTrialDataConfig navTrialDataConfig = null;
                // Scripted navigation data is matched by navigation index; once the index is past
                // the list, directions become random.
                if (config.TrialStimulusConfigs.navigationTrialData != null
                        && currentNavIndex < config.TrialStimulusConfigs.navigationTrialData.Count)
                {
                    navTrialDataConfig = config.TrialStimulusConfigs.navigationTrialData[currentNavIndex];
                }

                // currentStartLane is updated by ref to the lane reached after these directions,
                // and the next stimulus starts there.
                List<GoNoGoDirection> directions = GenerateDirections(count, numLanes,
                    ref currentStartLane, navTrialDataConfig);

                // append the navstimulus
                sharedNavStimuli.Add(new GoNoGoNavigationStimulus
                {
                    Index = currentNavIndex,
                    Directions = directions,
                    StartLane = startLane,
                    EndLane = currentStartLane,
                    AppearTime = currentStartT,
                    ResponseDuration = navResponseDuration,
                    Discriminability = discriminabilityDifficultyLevel,
                    NumLanes = numLanes
                });

                // Successive onsets within one call are spaced by the same interval.
                currentStartT += navInterval;
                currentNavIndex++;
            }
        }

        /// <summary>
        /// Generates a sequence of directions representing the intended inputs of the player.
        /// Ensures there are no opposite navigation directions in a row.
        /// </summary>
        /// <param name="count">Number of directions in the sequence.</param>
        /// <param name="currentLane">On entry, the current lane of the player.
        /// On exit, the ending lane of the player (after following all directions).</param>
        private List<GoNoGoDirection> GenerateDirections( int count, int numLanes, ref int currentLane,
            GoNoGoNavTrialDataConfig navTrialDataConfig = null)
        {
            // Lanes are numbered around 0. When l equals r there is a single lane, so sideways
            // moves are impossible and are removed.
            var (l, r) = GoNoGoNavigationStimulus.CalcLaneBounds(numLanes);

            // A fresh list on each call; the rules below shrink it as directions are picked.
            List<GoNoGoDirection> possibleDirections = GetPossibleDirections();

            if (l == r)
            {
                possibleDirections.Remove(GoNoGoDirection.Left);
                possibleDirections.Remove(GoNoGoDirection.Right);
            }

            if (navTrialDataConfig != null)
            {
                // A scripted entry fixes the sequence length, replacing the count from difficulty.
                count = navTrialDataConfig.Directions.Count;
            }

            List<GoNoGoDirection> directions = new List<GoNoGoDirection>();

            for (int directionIndex = 0; directionIndex < count; directionIndex++)
            {
                // When no direction is allowed any more the sequence ends early, so it can be
                // shorter than count.
                if (possibleDirections.Count == 0) break;

                GoNoGoDirection direction;
                if (navTrialDataConfig != null )
                {
                    // if an entry exists in nav trial data, use that
                    direction = navTrialDataConfig.Directions[directionIndex];
                }
                else
                {
                    // create a random direction
                    direction = possibleDirections[Random.Range(0, possibleDirections.Count)];
                }

                // to wrap to the right, go left instead
                if (direction == GoNoGoDirection.Left && currentLane <= l
                    || direction == GoNoGoDirection.Right && currentLane >= r)
                {
                    GoNoGoDirection opposite = direction.GetOpposite();

                    // When the flip would reuse a forbidden opposite, this direction is dropped
                    // from the choices and the slot is skipped, so the sequence loses one entry.
                    if (!taskConfig.AllowOppositeNavDirections && directions.Contains(opposite))
                    {
                        possibleDirections.Remove(direction);
                        continue;
                    }

                    direction = opposite;
                }

                // move current lane
                if (direction == GoNoGoDirection.Right)
                {
                    currentLane += 1;
                }
                else if (direction == GoNoGoDirection.Left)
                {
                    currentLane -= 1;
                }

                if (!taskConfig.AllowOppositeNavDirections)
                {
                    // After a direction is used, its opposite can no longer be picked later in
                    // this sequence.
                    possibleDirections.Remove(direction.GetOpposite());
                }

                if (!taskConfig.AllowMultipleUpDown)
                {
                    // Any vertical move removes both Up and Down, so a sequence holds at most one
                    // vertical move.
                    if (direction == GoNoGoDirection.Up || direction == GoNoGoDirection.Down)
                    {
                        possibleDirections.Remove(GoNoGoDirection.Up);
                        possibleDirections.Remove(GoNoGoDirection.Down);
                    }
                }

                directions.Add(direction);
            }

            return directions;
        }

        /// <summary>
        /// Chooses the candidate directions from the button layout; an unlisted layout gets all
        /// four.
        /// </summary>
        private List<GoNoGoDirection> GetPossibleDirections()
        {
            switch (taskConfig.NavButtonLayout)
            {
                case NavButtonLayout.LeftRight:
                    return new List<GoNoGoDirection> { GoNoGoDirection.Left, GoNoGoDirection.Right };
                case NavButtonLayout.UpDown:
                    return new List<GoNoGoDirection> { GoNoGoDirection.Up, GoNoGoDirection.Down };
                case NavButtonLayout.All:
                default:
                    return new List<GoNoGoDirection> { GoNoGoDirection.Left, GoNoGoDirection.Right,
                            GoNoGoDirection.Up, GoNoGoDirection.Down };
            }
        }

        /// <summary>
        /// Advances to a new trial only when there is no previous result or that result included a
        /// collectible response; a result with navigation only returns the same trial again. A null
        /// return means an algorithm's SubmitTrialResult returned false. The index has already
        /// moved at that point, and Trial and Evaluator stay as they were.
        /// </summary>
        public virtual GoNoGoTaskDatasetItem NextTrial(GoNoGoTaskTrialResult prevResult)
        {
            // increment trial index ONLY if the last trial that was reported on was a collectible trial
            if (prevResult == null || (prevResult?.EvaluatorOutput.HasCollectibleResponse ?? false))
            {
                _trialIndex++;

                // extend trials and shared navigation trials as necessary
                EnsureEnoughTrials(_trialIndex + 1);
            }

            // grab the next trial
            var nextTrial = trials[_trialIndex];

            // evaluate the previous trial if necessary
            if (prevResult != null)
            {
                // deal with nav evaluation
                if (prevResult.EvaluatorOutput.HasNavResponse)
                {
                    // submit trial results for the difficulty algorithms
                    bool navNumLanesFailedLastChance = !numLanesAlgorithm.SubmitTrialResult(prevResult.EvaluatorOutput.NavCorrect);
                    // Algorithms are fed in a fixed order, and the first one to return false stops
                    // the rest from receiving this result.
                    if (navNumLanesFailedLastChance) return null;
                    bool trialNavIntervalFailedLastChance = !navIntervalAlgorithm.SubmitTrialResult(prevResult.EvaluatorOutput.NavCorrect);
                    if (trialNavIntervalFailedLastChance) return null;
                    bool trialNavResponseDurationFailedLastChance = !navResponseDurationAlgorithm.SubmitTrialResult(prevResult.EvaluatorOutput.NavCorrect);
                    if (trialNavResponseDurationFailedLastChance) return null;
                    bool navNumDirsFailedLastChance = !numDirsAlgorithm.SubmitTrialResult(prevResult.EvaluatorOutput.NavCorrect);
                    if (navNumDirsFailedLastChance) return null;
                    bool discriminabilityFailedLastChance = !discriminabilityAlgorithm.SubmitTrialResult(prevResult.EvaluatorOutput.NavCorrect);
                    if (discriminabilityFailedLastChance) return null;
                }

                // A negative RespondedNavIndex means no navigation response index was reported.
                if (prevResult.RespondedNavIndex >= 0)
                {
                    // Max keeps the value from moving backwards if results arrive out of order.
                    lastNavIndexRespondedTo = Mathf.Max(lastNavIndexRespondedTo, prevResult.RespondedNavIndex);
                }
            }

            // extend shared navigation stimuli based on responses to previous stimuli
            EnsureEnoughNavStimuli(nextTrial);

            // update the current trial
            Trial = nextTrial;

            // generate evaluator for current trial
            Evaluator = CreateEvaluator(Trial);

            return Trial;
        }

        /// <summary>
        /// Extends the navigation stimuli to the earlier of two times: the end of the trial, or the
        /// deadline of the first stimulus after the last one answered. For example, a trial
        /// starting at 10 with duration 5 needs 15; if index 2 was the last answered and stimulus 3
        /// appears at 12 with a 1.5 window, extension stops at 13.5. Stimuli past that point are
        /// made in later calls, using the difficulty current then.
        /// </summary>
        private void EnsureEnoughNavStimuli(GoNoGoTaskDatasetItem nextTrial)
        {
            // needed time to grab enough nav stimuli is the end of the current trial
            float neededTime = nextTrial.StartTime + nextTrial.Duration;

            // get target time to make sure navStimuli contain entire frame
            float targetTime;
            // Applies when no unanswered stimulus has been generated yet, so only the trial's end
            // limits the extension.
            float availableTime = 10000000f; // huge number as a placeholder

            // check if participant has responded to another nav since
            if (lastNavIndexRespondedTo + 1 < sharedNavStimuli.Count)
            {
                var lastNav = sharedNavStimuli[lastNavIndexRespondedTo + 1];
                availableTime = lastNav.AppearTime + lastNav.ResponseDuration;
            }

            targetTime = Mathf.Min(neededTime, availableTime);

            ExtendNavStimuli(targetTime);

            // Hands over the shared list itself rather than a copy.
            nextTrial.SharedNavStimuli = sharedNavStimuli;
        }

        /// <summary>
        /// Maps value linearly from the range iMin–iMax onto oMin–oMax without clamping, so
        /// out-of-range input extrapolates.
        /// </summary>
        public static float RemapUnclamped(
            float iMin,
            float iMax,
            float oMin,
            float oMax,
            float value)
        {
            return Mathf.LerpUnclamped(oMin, oMax, InverseLerpUnclamped(iMin, iMax, value));
        }

        public static float InverseLerpUnclamped(
            float a,
            float b,
            float value)
        {
            var range = b - a;
            // A near-zero input range gives 0, so RemapUnclamped returns oMin. For example, an
            // algorithm with MaximumDifficulty 1 always yields the Min setting.
            if (Mathf.Abs(range) < 0.0001) return 0;

            return (value - a) / (range);
        }
    }

    /// <summary>
    /// Pairs the task settings with one parsed dataset file for a GoNoGoTaskDataset.
    /// </summary>
    public class GoNoGoTaskDatasetConfig
    {
        public GoNoGoTaskConfig TaskConfig { get; set; }
        public GoNoGoTrialStimulusConfigSet TrialStimulusConfigs { get; set; }
    }
}
