/*
 * Several of these settings are read as a round runs. GoNoGoTask checks the two termination rules
 * before trials and copies ShowPerStimuliTimerBar into each response view config. The response
 * view reads HideNavButtons, FeedbackDuration and the TaskParameters type. The simple
 * reaction-time data source reads EnablePractice, EnableRemedial and TaskParameters to decide
 * which datasets to build. Nothing here checks values, so ranges and nulls are left to the code
 * that fills the object and the code that reads it.
 */
using System.Collections.Generic;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using CoreSessionTimer;
using LightJson;
using NewMuri;
using TaskPattern;

namespace GoNoGo
{
    /// <summary>
    /// Everything a GoNoGo run is built from, filled by the bootstrapper from the stage info: the
    /// dataset, the task kind, the difficulty algorithms with their saved states, the navigation
    /// settings, the termination rules, practice and feedback. Each round gets a shallow copy.
    /// </summary>
    public class GoNoGoTaskConfig : ITaskConfig
    {
        public GoNoGoTaskBuilderConfig BuilderConfig { get; set; }

        public DatasetSourceAssetSet DatasetSourceAssetSet { get; set; }
        public string DatasetId { get; set; }
        public JsonValue DatasetSourceJsonOverride { get; set; }
        /// <summary>
        /// The runtime type picks the variant. SimpleRTTaskParameters makes the response view hide
        /// and skip navigation. The simple reaction-time data source casts it to
        /// SimpleRTTaskParameters to read MaxRemedialAttempts whenever practice and remedial are
        /// both on, so another type there fails the cast.
        /// </summary>
        public ITaskParameters TaskParameters { get; set; }
        public IItemSelector ItemSelector { get; set; }

        public IAdaptiveDifficultyAlgorithm NumLanesAlgorithm { get; set; }
        public IAdaptiveDifficultyAlgorithm NumDirsAlgorithm { get; set; }
        public IAdaptiveDifficultyAlgorithmWithMaxDifficulty NavResponseDurationAlgorithm { get; set; }
        public IAdaptiveDifficultyAlgorithmWithMaxDifficulty NavIntervalAlgorithm { get; set; }
        public IAdaptiveDifficultyAlgorithm DiscriminabilityDifficultyAlgorithm { get; set; }
        public IAdaptiveDifficultyAlgorithm ResponseWindowAlgorithm { get; set; }

        /// <summary>
        /// Each saved state sits beside the algorithm property of the same name above.
        /// ResponseWindowAlgorithmState has no Serialized prefix.
        /// </summary>
        public JsonValue SerializedNumLanesAlgorithmState { get; set; }
        public JsonValue SerializedNumDirsAlgorithmState { get; set; }
        public JsonValue SerializedNavResponseDurationAlgorithmState { get; set; }
        public JsonValue SerializedNavIntervalAlgorithmState { get; set; }
        public JsonValue SerializedDiscriminabilityDifficultyAlgorithmState { get; set; }
        public JsonValue ResponseWindowAlgorithmState { get; set; }

        public List<int> NumLanesDifficulties { get; set; }
        public List<int> NumDirsDifficulties { get; set; }
        public bool RandomizeNumDirs { get; set; }
        public List<int> NumDirsDifficultiesMin { get; set; }

        public float MinNavResponseDuration { get; set; }
        public float MaxNavResponseDuration { get; set; }
        public float MinNavInterval { get; set; }
        public float MaxNavInterval { get; set; }
        public DiscriminabilityDifficultyConfig DiscriminabilityDifficultyConfig { get; set; }
        public float FirstNavTimeOffset { get; set; }

        /// <summary>
        /// The response view hides the four move buttons when this is set, or when the variant is
        /// simple reaction time. The go button is not affected.
        /// </summary>
        public bool HideNavButtons { get; set; }
        public NavButtonLayout NavButtonLayout { get; set; }
        public NavInputMethod NavInputMethod { get; set; }
        public bool AllowOppositeNavDirections { get; set; }
        public bool AllowMultipleUpDown { get; set; }
        /// <summary>
        /// GoNoGoTask copies this into every response view config it builds.
        /// </summary>
        public bool ShowPerStimuliTimerBar { get; set; }
        public float CollectibleStimulusOffset { get; set; }
        public float CollectibleStimulusPadding { get; set; }
        public GoNoGoButtonLayout GoNoGoButtonLayout { get; set; }

        /// <summary>
        /// Either rule may be null: GoNoGoTask uses ?. with == true, so a missing rule never ends
        /// the round. The collectible rules count only results with a collectible response, and the
        /// navigation rules count only results with a navigation response.
        /// </summary>
        public GoNoGoPerformanceTerminationRules TerminationRulesCollectible { get; set; }
        public GoNoGoPerformanceTerminationRules TerminationRulesNav { get; set; }

        public ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }
        public bool ShowSessionDebugInfo { get; set; }

        public bool UseTutorial { get; set; }
        /// <summary>
        /// The simple reaction-time data source adds one remedial dataset per allowed attempt only
        /// when this and EnableRemedial are both true. With either off it builds only "assessment".
        /// </summary>
        public bool EnablePractice { get; set; }
        public bool EnableRemedial { get; set; }
        public int PracticeErrorsForRemedial { get; set; }

        /// <summary>
        /// Seconds the response view keeps "Correct" or "Incorrect" on screen. It is cast to float
        /// for the delay, and the round goes on during it.
        /// </summary>
        public double FeedbackDuration { get; set; }
        public MuriFeedbackSettings FeedbackSettings { get; set; }
        public GoNoGoDifficultyClass DifficultyForScoring { get; set; }
    }
}
