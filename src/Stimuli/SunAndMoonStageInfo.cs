namespace Stimuli
{
    /// <summary>
    /// Stage of the Sun and Moon screen, which is not in the build; it carries only its label.
    /// </summary>
    public class SunAndMoonStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Sun And Moon";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
