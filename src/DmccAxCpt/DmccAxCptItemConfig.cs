/*
 * Per-trial stimulus and response settings that DmccAxCptItemConfigurator overwrites in place for
 * each new trial.
 */
using UnityEngine;
using NewDmccAxCpt;


namespace DmccAxCpt
{
    public class DmccAxCptItemConfig
    {
        public DmccAxCptTimingConfig timingConfig;
        
        public string cue;
        public string probe;
        public Color borderColor;
        /// <summary>
        /// Holds -1, 0 or 1 from PositionOffset.
        /// </summary>
        public float bcPosition;
        
        public string button1Label;
        public string button2Label;
    }
}
