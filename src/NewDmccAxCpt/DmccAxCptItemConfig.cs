using UnityEngine;

namespace NewDmccAxCpt
{
    /// <summary>
    /// The stimulus and response settings of the current trial, rewritten by the item configurator
    /// for each trial.
    /// </summary>
    public class DmccAxCptItemConfig
    {
        public DmccAxCptTimingConfig timingConfig;

        public string cue;
        public string probe;
        public Color borderColor;
        /// <summary>
        /// -1, 0 or 1 (down, centre, up): the border's offset in border heights.
        /// </summary>
        public float bcPosition;

        public string button1Label;
        public string button2Label;
    }
}
