using CoreSequence;

namespace NewDmccAxCpt
{
    /// <summary>
    /// The two answers of one AX-CPT trial: to the cue and to the probe (each the answer index, or
    /// 0 and timed out when none came).
    /// </summary>
    public class DmccAxCptTrialSequenceOutput : ITrialSequenceOutput
    {
        public SequenceResponse<int> CueResponse { get; set; }
        public SequenceResponse<int> ProbeResponse { get; set; }
    }
}
