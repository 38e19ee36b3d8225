using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;

namespace XRPsysCSF
{
    /// <summary>
    /// Everything the CSF task runs with: the patch and its mode, the left and right counts per
    /// batch, the inter-trial interval range in ms, the difficulty algorithm driving the contrast,
    /// and the grid.
    /// </summary>
    public class XRPsysCSFTaskConfig
    {
        public GaborConfig GaborConfig;
        public IGaborModeBehavior GaborModeBehavior;
        public int NumLefts;
        public int NumRights;
        public int InterTrialIntervalMinimum;
        public int InterTrialIntervalMaximum;
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm;
        public IValueSource ContrastValueSource;
        public bool UseCorrectIncorrect;
        public bool StartAtPreviousThreshold;
        public XRPsysCSFTaskGridConfig GridConfig;
    }
}
