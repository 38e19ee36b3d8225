using BGC.Parameters;
using Downloadable;
using LightJson;
using Serialization;

namespace Stimuli
{
    /// <summary>
    /// Runs another battery, found by name, whose stages a progression controller picks from saved progress.
    /// The controller's properties choose the controller (SOM or ADHD); the scheme file, when set,
    /// replaces the controller's default scheme.
    /// </summary>
    [PropertyChoiceTitle("Progression Sub Battery", "ProgressionSubBattery")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Progression Sub Battery")]
    [StringFieldDisplay("BatteryName", "Battery Name", "")]
    public class ProgressionSubBatteryStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Progression Sub Battery";
        public override string DisplayText => StageLabel + ": " + BatteryName;
        public override string DisplayName => StageLabel;

        [DisplayInputField("BatteryName")]
        public string BatteryName { get; set; }

        /// <summary>
        /// The battery named by BatteryName; null when there is none.
        /// </summary>
        public BatteryInfo GetBattery() => BatterySerialization.GetBattery(BatteryName);

        [PropertyGroupTitle("Progression Controller", "ProgressionController")]
        [AppendSelection(typeof(SOM.Progression.PART.SOMProgressionControllerProperties), typeof(ADHD.Progression.PART.AdhdProgressionControllerProperties))]
        public IProgressionControllerProperties ProgressionControllerProperties { get; set; }

        [DisplayPropertyGroupInline("ProgressionScheme", "Progression Scheme")]
        public DownloadableJsonFile ProgressionScheme { get; set; }

        /// <summary>
        /// The scheme file's JSON, or null when no file is set (the controller then loads its default).
        /// </summary>
        public JsonValue GetProgressionSchemeJson()
        {
            return string.IsNullOrWhiteSpace(ProgressionScheme?.URL) ? JsonValue.Null : ProgressionScheme.ProcessedData;
        }
    }
}
