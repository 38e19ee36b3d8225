using BGC.Parameters;

namespace TaskCore
{
    /// <summary>
    /// No extra end: the run lasts as long as its difficulty algorithm.
    /// </summary>
    [PropertyChoiceTitle("None", "DifficultyAlgorithmNoAdditionalTermination")]
    public class DifficultyAlgorithmNoAdditionalTermination : CommonPropertyGroup, IDifficultyAlgorithmAdditionalTermination
    {
        public bool ShouldTerminate(int trialsRun)
        {
            return false;
        }
    }
}
