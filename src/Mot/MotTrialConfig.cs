using System.Collections.Generic;
using TaskPattern;

namespace Mot
{
    /// <summary>
    /// A MOT trial, for its sequence and its view: the number of targets, which dots they are, the
    /// probed dot and whether it is a target, and the run's settings.
    /// </summary>
    public class MotTrialConfig : GeneralTaskTrialConfig, ITaskViewConfig
    {
        public int difficulty;
        public List<int> targets;
        public int probe;
        public bool probeIsTarget;
        public MotTaskConfig taskConfig;
    }
}
