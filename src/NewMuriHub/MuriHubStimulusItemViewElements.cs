/*
 * Images for the stimulus: the cue outline, the probe picture, and the X mark shown after the
 * picture is hidden.
 */
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace NewMuriHub
{
    public class MuriHubStimulusItemViewElements : CoreStimulusViewElements
    {
        public Image outline;
        public Image image;
        public Image x;
    }
}
