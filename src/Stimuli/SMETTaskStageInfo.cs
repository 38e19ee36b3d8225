/*
 * Holds the settings for the SOM match-to-sample stage. It adds the response timeout, feedback
 * timing, early-response behaviour and the labels and order of the same/different buttons to
 * SomTaskStageInfo. Two methods return the tracks and trial JSON, taken from the downloads when a
 * URL is configured and otherwise parsed from defaults bundled under Resources.
 */
using BGC.Parameters;
using BGC.Scripting;
using Downloadable;
using LightJson;
using SOM.Core;
using SOM.SMET;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// Every duration field allows any double and is shown in seconds. The response timeout
    /// defaults to 15, and the other two durations default to 1.
    /// </summary>
    [PropertyChoiceTitle("SOM Match To Sample Task", "SOMMatchToSampleTask")]
    [PropertyChoiceInfo("SOM Match To Sample Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "SOM Match To Sample Task")]
    [DoubleFieldDisplay("ResponseTimeoutDuration", "Response Timeout", 15, double.MinValue, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 1, double.MinValue, double.MaxValue, "s")]
    [BoolDisplay("AllowEarlyResponses", "Allow Early Responses", true)]
    [DoubleFieldDisplay("EarlyResponsesFadeOutDuration", "Fade Out Duration If Responded Early", 1, double.MinValue, double.MaxValue, "s")]
    [StringFieldDisplay("SameButtonLabel", "Same Button Label", "Same")]
    [StringFieldDisplay("DifferentButtonLabel", "Different Button Label", "Different")]
    [BoolDisplay("SwapButtons", "Swap Same and Different Buttons", false)]
    public class SMETTaskStageInfo : SomTaskStageInfo
    {
        public override string DisplayStageTypeText => "SOM Match To Sample Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("ResponseTimeoutDuration")] public double ResponseTimeoutDuration { get; set; }
        [DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
        [DisplayInputField("AllowEarlyResponses")] public bool AllowEarlyResponses { get; set; }
        [DisplayInputField("EarlyResponsesFadeOutDuration")] public double EarlyResponsesFadeOutDuration { get; set; }
        [DisplayInputField("SameButtonLabel")] public string SameButtonLabel { get; set; }
        [DisplayInputField("DifferentButtonLabel")] public string DifferentButtonLabel { get; set; }
        /// <summary>
        /// When true, the same and different buttons trade places; the labels themselves stay as
        /// set above.
        /// </summary>
        [DisplayInputField("SwapButtons")] public bool SwapButtons { get; set; }

        /// <summary>
        /// Returns TracksManifest.ProcessedData when the URL is not null, empty or whitespace.
        /// Otherwise it parses the bundled SOM/DefaultTaskJsons/tracks asset again on every call.
        /// </summary>
        public JsonValue GetTracksJsonOrLoadDefault()
        {
            if (!string.IsNullOrWhiteSpace(TracksManifest.URL)) return TracksManifest.ProcessedData;
            return JsonValue.Parse(Resources.Load<TextAsset>("SOM/DefaultTaskJsons/tracks").text);
        }

        /// <summary>
        /// Follows the same rule, but the fallback is the smet_trials asset; if that asset is
        /// missing, Resources.Load returns null and reading text throws.
        /// </summary>
        public JsonValue GetTrialsJsonOrLoadDefault()
        {
            if (!string.IsNullOrWhiteSpace(TrialDefinitions.URL)) return TrialDefinitions.ProcessedData;
            return JsonValue.Parse(Resources.Load<TextAsset>("SOM/DefaultTaskJsons/smet_trials").text);
        }
    }
}
