namespace Stimuli
{
    /// <summary>
    /// Stage of the Space Race screen, whose engine is not in the build; it carries only its label.
    /// </summary>
    public class SpaceRaceStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Space Race";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
