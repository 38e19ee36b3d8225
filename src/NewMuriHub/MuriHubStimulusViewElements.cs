/*
 * Base stimulus view references plus the single stimulus slot.
 */
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace NewMuriHub
{
    public class MuriHubStimulusViewElements : CoreStimulusViewElements
    {
        public MuriHubStimulusItemViewElements stimA;
    }
}
