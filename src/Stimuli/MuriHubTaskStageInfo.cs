using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Hub task stage of the old MURI set, started by MenuManager.InitiateMuriHubTask in
    /// MuriHubTaskScene. The hub reads its trials from the "default" dataset of the scene's asset set;
    /// Trials picks which of them run (comma-separated zero-based indices, empty for all) and the
    /// three durations (seconds) become the timing config's itiDurationSec, stimDisplayTime and
    /// trialTimoutTime.
    /// </summary>
    [PropertyChoiceTitle("Muri Hub Task", "MuriHubTask")]
    [PropertyChoiceInfo("Muri Hub Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Muri Hub Task")]
    [StringFieldDisplay("Trials", "Trials", "")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 10, 0, double.MaxValue, "s")]
    public class MuriHubTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Muri Hub Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("StimulusDisplayTime")] public double StimulusDisplayTime { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
    }
}
