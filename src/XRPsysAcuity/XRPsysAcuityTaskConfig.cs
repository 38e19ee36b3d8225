using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;

namespace XRPsysAcuity
{
    /// <summary>
    /// Everything the acuity task runs with: the difficulty algorithm and the size and contrast
    /// sources bound to it, and whether answers are scored as correct or incorrect.
    /// </summary>
    public class XRPsysAcuityTaskConfig
    {
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm;
        public IValueSource SizeValueSource;
        public IValueSource ContrastValueSource;
        public bool UseCorrectIncorrect;
    }
}
