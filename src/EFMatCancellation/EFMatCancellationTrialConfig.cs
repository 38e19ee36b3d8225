using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// A cancellation trial: the row's cell values, the pictures of the values, and how long (s)
    /// the row shows.
    /// </summary>
    public class EFMatCancellationTrialConfig : GeneralTaskTrialConfig
    {
        public System.Collections.Generic.List<int> cells;
        public string[] pictures;
        public float rowTime;
    }
}
