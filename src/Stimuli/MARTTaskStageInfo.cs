/*
 * Holds the settings for a Music Attention Response Task stage. It adds the feedback duration and
 * the early-end options to SomTaskStageInfo. Its two methods return the tracks and trial JSON,
 * taken from the configured downloads when a URL is set and otherwise parsed from defaults bundled
 * under Resources.
 */
using System;
using BGC.Parameters;
using BGC.Scripting;
using Downloadable;
using LightJson;
using SOM.Core;
using SOM.MART;
using UnityEngine;

namespace Stimuli
{
    [PropertyChoiceTitle("Music Attention Response Task", "MusicAttentionResponseTask")]
    [PropertyChoiceInfo("Music Attention Response Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Music Attention Response Task")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 1, double.MinValue, double.MaxValue, "s")]
    [BoolDisplay("EndTrialEarlyForSingleTap", "Allow Ending Trial Early For Single Tap", true)]
    [DoubleFieldDisplay("EndTrialEarlyFadeOutDuration", "Fade Out Duration If Ending Trial Early", 1, double.MinValue, double.MaxValue, "s")]
    public class MARTTaskStageInfo : SomTaskStageInfo
    {
        public override string DisplayStageTypeText => "Music Attention Response Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
        [DisplayInputField("EndTrialEarlyForSingleTap")] public bool EndTrialEarlyForSingleTap { get; set; }
        [DisplayInputField("EndTrialEarlyFadeOutDuration")] public double EndTrialEarlyFadeOutDuration { get; set; }

        /// <summary>
        /// When TracksManifest.URL is not null, empty or whitespace, returns its ProcessedData.
        /// Otherwise it loads and parses the SOM/DefaultTaskJsons/tracks text asset again on each
        /// call. Resources.Load returns null for a missing asset, so reading text would then throw.
        /// </summary>
        public JsonValue GetTracksJsonOrLoadDefault()
        {
            if (!string.IsNullOrWhiteSpace(TracksManifest.URL)) return TracksManifest.ProcessedData;
            return JsonValue.Parse(Resources.Load<TextAsset>("SOM/DefaultTaskJsons/tracks").text);
        }

        /// <summary>
        /// Follows the same rule as the tracks method, but falls back to the mart_trials default
        /// asset, which is specific to this task.
        /// </summary>
        public JsonValue GetTrialsJsonOrLoadDefault()
        {
            if (!string.IsNullOrWhiteSpace(TrialDefinitions.URL)) return TrialDefinitions.ProcessedData;
            return JsonValue.Parse(Resources.Load<TextAsset>("SOM/DefaultTaskJsons/mart_trials").text);
        }
    }
}
