/*
 * A battery stage type that adds one configuration object, chosen in the editor, to the label
 * every stage carries; the label serves as both its text and its name.
 */
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Applies its configuration to the rest of the battery and moves straight on.
    /// </summary>
    [PropertyChoiceTitle("Global: Configuration Options", "ConfigurationOptions")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Configuration Options")]
    public class ConfigurationStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Configuration Options";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// AppendSelection lists the progress and frame-rate option types as the choices for this
        /// interface-typed property.
        /// </summary>
        [PropertyGroupTitle("Configuration", "BatteryStageConfiguration")]
        [AppendSelection(typeof(ProgressConfigurationOptions), typeof(FrameRateConfigurationOptions))]
        public IBatteryStageConfiguration BatteryStageConfiguration { get; set; }
    }
}
