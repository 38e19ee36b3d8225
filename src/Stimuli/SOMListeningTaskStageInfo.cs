/*
 * Holds the settings for a SOM listening stage. It adds a continue-button label to
 * SomTaskStageInfo and two methods that return the tracks and trial JSON, either from the
 * configured downloads or from defaults bundled under Resources.
 */
using BGC.Parameters;
using BGC.Scripting;
using UnityEngine;

namespace Stimuli
{
    [PropertyChoiceTitle("SOM Listening Task", "SOMListeningTask")]
    [PropertyChoiceInfo("SOM Listening Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "SOM Listening Task")]
    [StringFieldDisplay("ContinueButtonLabel", "Continue Button Label", "Continue")]
    public class SOMListeningTaskStageInfo : SomTaskStageInfo
    {
        public override string DisplayStageTypeText => "SOM Listening Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("ContinueButtonLabel")] public string ContinueButtonLabel { get; set; }

        /// <summary>
        /// Uses the download's ProcessedData when TracksManifest.URL is not null, empty or
        /// whitespace, and otherwise parses the bundled tracks asset on each call.
        /// </summary>
        public LightJson.JsonValue GetTracksJsonOrLoadDefault()
        {
            if (!string.IsNullOrWhiteSpace(TracksManifest.URL)) return TracksManifest.ProcessedData;
            return LightJson.JsonValue.Parse(Resources.Load<TextAsset>("SOM/DefaultTaskJsons/tracks").text);
        }

        /// <summary>
        /// Falls back to the listening_trials asset when TrialDefinitions has no usable URL.
        /// </summary>
        public LightJson.JsonValue GetTrialsJsonOrLoadDefault()
        {
            if (!string.IsNullOrWhiteSpace(TrialDefinitions.URL)) return TrialDefinitions.ProcessedData;
            return LightJson.JsonValue.Parse(Resources.Load<TextAsset>("SOM/DefaultTaskJsons/listening_trials").text);
        }
    }
}
