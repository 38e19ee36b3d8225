namespace GoNoGo
{
    /// <summary>
    /// What a simple reaction-time practice (or remedial) round reports: whether it was failed,
    /// and the median reaction time of its taps in ms (-1 without taps).
    /// </summary>
    public class GoNoGoSimpleRTPracticeTaskOutput : EFMat.EFMatTaskOutput
    {
        public double medianResponseTime;
    }
}
