using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// A stage that plays one video file in the VideoTask scene and moves on when it ends.
    /// </summary>
    [PropertyChoiceTitle("Video Task", "VideoTask")]
    [PropertyChoiceInfo("Plays a video")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Video")]
    public class VideoTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Video Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayPropertyGroupInline("Video", "Video")]
        public DownloadableVideoFile Video { get; set; }
    }
}
