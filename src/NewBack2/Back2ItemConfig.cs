/*
 * Per-trial display values that the item configurator fills in: probe image, cue outline color,
 * two response labels, a no-response flag and timing.
 */
using UnityEngine;

namespace NewBack2
{
    public class Back2ItemConfig
    {
        // stimuli
        public Sprite image;
        public Color outlineColor;

        // responses
        public string choiceA;
        public string choiceB;
        public bool isNoResponse;

        // timing
        public float stimDisplayTime = 2f;
        public float responseTimeOutTime = 7f;
    }
}
