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

        /// <summary>
        /// Which of a row's pictures shows a cell value: the target and its two foils (1 to 3)
        /// their own, any other value the distractor (0).
        /// </summary>
        public static int PictureIndex(int value)
        {
            return value >= 1 && value <= 3 ? value : 0;
        }
    }
}
