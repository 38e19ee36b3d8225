/*
 * Display settings for one trial: probe sprite, cue outline color, button labels, no-response flag
 * and timings in seconds.
 */
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubItemConfig
    {
        public Sprite image;
        public Color outlineColor;
        public string choiceA;
        public string choiceB;
        public bool isNoResponse;

        public float stimDisplayTime = 2;
        public float trialTimoutTime = 10;
    }
}
