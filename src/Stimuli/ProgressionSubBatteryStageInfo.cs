using BGC.Parameters;
using Serialization;

namespace Stimuli
{
    /// <summary>
    /// Runs another battery, found by name, whose stages a progression controller picks from saved progress.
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
    }
}
