using BGC.Parameters;
using Serialization;

namespace Stimuli
{
    /// <summary>
    /// Runs another battery, found by name, in place of this stage.
    /// </summary>
    [PropertyChoiceTitle("Sub Battery", "SubBattery")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Sub Battery")]
    [StringFieldDisplay("BatteryName", "Battery Name", "")]
    public class SubBatteryStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Sub Battery";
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
