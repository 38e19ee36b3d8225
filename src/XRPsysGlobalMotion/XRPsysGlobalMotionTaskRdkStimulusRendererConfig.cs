using RDK;

namespace XRPsysGlobalMotion
{
    /// <summary>
    /// The dot field the global-motion task draws: its config, the simulation frame rate, whether
    /// it restarts when its duration is over, and its seed (-1: random).
    /// </summary>
    public class XRPsysGlobalMotionTaskRdkStimulusRendererConfig
    {
        public RdkConfig RdkConfig;
        public int SimulationFrameRate;
        public bool AutoRestart;
        public int Seed;
    }
}
