using System.Collections.Generic;
using UnityEngine;

namespace NewDmccStroop
{
    /// <summary>
    /// Per-trial data handed to the views; the same instance serves as both stimulus and response
    /// config.
    /// </summary>
    public class DmccStroopItemConfig
    {
        public string stimLabel;
        public Color stimColor;
        public float stimulusDuration;
        public float blankDuration;
        /// <summary>
        /// Colour names of the response buttons, in button order.
        /// </summary>
        public List<string> responseColors;
    }
}
