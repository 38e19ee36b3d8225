using System.Collections.Generic;
using Stimuli;
using TaskPattern;

namespace XRPsysPerimetry
{
    /// <summary>
    /// Everything the perimetry task runs with, times in ms: the grid (generated from the spot
    /// count and spacing, or read from the input file), the luminances tried at each spot, the
    /// tested eye and the canvas, and the file the results go to.
    /// </summary>
    public class XRPsysPerimetryTaskConfig : ITaskConfig
    {
        public int durableFixationTime;
        public int interTrialIntervalMinimum;
        public int interTrialIntervalMaximum;
        public int stimDuration;
        public int feedbackTime;
        public int trialTimeOutTime;
        public IPerimetryItemSelector ItemSelector;
        public bool GenerateGrid;
        public int NumSpots;
        public float GridSpacing;
        public bool GenerateMidpoints;
        public string DataInputFilepath;
        public string DataOutputFilepath;
        public List<float> LuminanceList;
        public XRPsysPerimetryTaskStageInfo.EyeTestingMode EyeTestingMode;
        public XRPsysPerimetryTaskStageInfo.CanvasMode CanvasMode;
    }
}
