/*
 * Per-trial stimulus and response settings filled by DmccCuedTaskSwitchingItemConfigurator, with
 * cue and probe colours already resolved from names to Unity colours.
 */
using UnityEngine;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingItemConfig
    {
        public DmccCuedTaskSwitchingTimingConfig timingConfig;
        public string cue;
        public string probe;
        public Color cueColor;
        public Color probeColor;
        public string button1Label;
        public string button2Label;
    }
}
