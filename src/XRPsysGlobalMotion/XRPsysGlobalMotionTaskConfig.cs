using System;
using Algorithm.AdaptiveDifficultyAlgorithm;
using RDK;

namespace XRPsysGlobalMotion
{
    /// <summary>
    /// Everything the global-motion task runs with: the inter-trial interval range in ms, the
    /// location (grid or override), the left and right counts, the difficulty algorithm, the step
    /// that re-applies the motion parameters to the dot config before a trial, the dot renderer
    /// and the grid.
    /// </summary>
    public class XRPsysGlobalMotionTaskConfig
    {
        public int InterTrialIntervalMinimum;
        public int InterTrialIntervalMaximum;
        public bool UseLocationOverride;
        public float HorizontalLocation;
        public float VerticalLocation;
        public bool UseCorrectIncorrect;
        public int NumLefts;
        public int NumRights;
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm;
        public Action<RdkConfig> StepAndApplyMotionParams;
        public XRPsysGlobalMotionTaskRdkStimulusRendererConfig RendererConfig;
        public XRPsysGlobalMotionTaskGridConfig GridConfig;
    }
}
