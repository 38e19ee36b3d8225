using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Hub task stage, started through the NewMuriHubTask scene's entry point. The hub reads its
    /// trials from the "default" dataset of the scene's asset set, so the stage only picks which of
    /// them run and the timing every trial gets: Trials becomes MuriHubTaskConfig.fixedTrials, and
    /// the three durations (seconds) become MuriHubTimingConfig.itiDurationSec, stimDisplayTime and
    /// trialTimoutTime, whose defaults they keep.
    /// </summary>
    [PropertyChoiceTitle("New Muri Hub Task", "NewMuriHubTask")]
    [PropertyChoiceInfo("New Muri Hub Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New Muri Hub Task")]
    [StringFieldDisplay("Trials", "Trials", "")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 10, 0, double.MaxValue, "s")]
    public class NewMuriHubTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New Muri Hub Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// Comma-separated zero-based trial indices; empty runs every trial in file order.
        /// </summary>
        [DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [DisplayInputField("StimulusDisplayTime")] public double StimulusDisplayTime { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
    }
}
