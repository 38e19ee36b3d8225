/*
 * Declares the dummy SOM progression stage. It gives GameSceneManager its gamified properties
 * through IGamifiedTaskStageInfo and requires vertical sync.
 */
using BGC.Parameters;
using BGC.Study;
using SOM.Game;

namespace Stimuli
{
    [PropertyGroupTitle("SOM Progression Dummy Task Stage", "SOMProgressionDummyTaskStage")]
    [PropertyChoiceTitle("SOM Progression Dummy Task Stage")]
    [PropertyChoiceInfo("A dummy stage for SOM progression to use while waiting for menu selection")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Progression Sub Battery")]
    public class SOMProgressionDummyTaskStageInfo : GeneralBatteryStageInfo, IGamifiedTaskStageInfo
    {
        public override string DisplayStageTypeText => "SOM Progression Dummy Task Stage";
        /// <summary>
        /// Falls back to an empty string when StageLabel is null.
        /// </summary>
        public override string DisplayText => StageLabel ?? "";
        public override string DisplayName => StageLabel + ")";
        public IGamifiedPropertyGroup GamifiedProperties => SOMGameProperties;
        /// <summary>
        /// Starts as a new instance, so GamifiedProperties is non-null unless it is reassigned.
        /// </summary>
        public SOMGameProperties SOMGameProperties { get; set; } = new SOMGameProperties();

        public override bool IsVSyncRequired() => true;
    }
}
