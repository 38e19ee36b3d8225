namespace Stimuli
{
    /// <summary>
    /// Stage of the Space Race Tutorial screen, whose SpaceRaceEngineTutorial is not in the build;
    /// it carries only its label.
    /// </summary>
    public class SpaceRaceTutorialStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Space Race Tutorial";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
