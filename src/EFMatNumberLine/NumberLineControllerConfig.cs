using BGC.Scripting;
using Stimuli;

namespace EFMatNumberLine
{
    /// <summary>
    /// What the old number-line panel hands its controller: the view elements, the stage, the
    /// script context and whether the device is in study mode.
    /// </summary>
    public class NumberLineControllerConfig
    {
        public NumberLineControllerViewElements viewElements;
        public NumberLineTaskStageInfo baseStageInfo;
        public GlobalRuntimeContext scriptContext;
        public bool studyMode;
    }
}
