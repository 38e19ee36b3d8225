using EFMat;

namespace EFMatCancellation
{
    /// <summary>
    /// Cancellation rows summed up, with the hit accuracy (hits over targets, 0 without targets),
    /// the concentration performance (hits - false alarms) and the total performance (hits +
    /// correct rejections).
    /// </summary>
    public class EFMatCancellationAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int rows;
        public int hits;
        public int misses;
        public int falseAlarms;
        public int correctRejections;
        public int perfectRows;

        public float HitAccuracy => hits + misses > 0 ? (float)hits / (hits + misses) : 0f;
        public int ConcentrationPerformance => hits - falseAlarms;
        public int TotalPerformance => hits + correctRejections;
    }
}
