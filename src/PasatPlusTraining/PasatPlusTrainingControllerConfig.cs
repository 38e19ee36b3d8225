using BGC.Scripting;
using Stimuli;

namespace PasatPlusTraining
{
    /// <summary>
    /// What the PASAT Plus training panel hands its controller: the view elements, the stage, the
    /// script context and whether the device is in study mode.
    /// </summary>
    public class PasatPlusTrainingControllerConfig
    {
        public PasatPlusTrainingControllerViewElements viewElements;
        public PasatPlusTrainingStageInfo baseStageInfo;
        public GlobalRuntimeContext scriptContext;
        public bool studyMode;
    }
}
