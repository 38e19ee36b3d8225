using BGC.Parameters;
using Serialization;

namespace Stimuli
{
    /// <summary>
    /// Runs another battery, found by name, through a hub scene that lets the participant choose among its stages.
    /// </summary>
    [PropertyChoiceTitle("Hub Battery", "HubBattery")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Hub Battery")]
    [StringFieldDisplay("BatteryName", "Battery Name", "")]
    public class HubBatteryStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Hub Battery";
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
