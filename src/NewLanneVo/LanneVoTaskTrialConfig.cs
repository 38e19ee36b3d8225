using CoreSequence;
using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// What the trial sequence needs: the timing, and the trial's one correct response (1 or 2), or
    /// CorrectTimeOut when no response is the right answer (a correct value of 0 or less).
    /// </summary>
    public class LanneVoTaskTrialConfig : GeneralTaskTrialConfig, ISingleCorrectResponseProvider<int>
    {
        public LanneVoTimingConfig timingConfig;
        public int CorrectResponse { get; set; }
        public bool CorrectTimeOut { get; set; }
    }
}
