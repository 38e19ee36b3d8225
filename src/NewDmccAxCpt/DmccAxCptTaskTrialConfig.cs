using CoreSequence;
using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// What the trial sequence controllers read for one trial: its timing and the correct cue and
    /// probe answers (the tutorial controller answers with them). CorrectResponse is the probe's.
    /// </summary>
    public class DmccAxCptTaskTrialConfig : GeneralTaskTrialConfig, ISingleCorrectResponseProvider<int>
    {
        public DmccAxCptTimingConfig timingConfig;
        public int cueCorrectResponse;
        public int CorrectResponse { get; set; }
        public bool CorrectTimeOut { get; set; }
    }
}
