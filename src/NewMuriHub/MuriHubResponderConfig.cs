/*
 * Responder settings plus the timing config that the timeout length comes from.
 */
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubResponderConfig: GeneralTaskResponderConfig
    {
        public MuriHubTimingConfig timingConfig;
    }
}
