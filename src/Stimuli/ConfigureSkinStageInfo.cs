using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Sets the skin that later task stages of the battery use.
    /// </summary>
    [PropertyChoiceTitle("Configure Skin", "ConfigureSkin")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Configure Skin")]
    public class ConfigureSkinStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Configure Skin";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
