/*
 * Button labels and timing that a response view reads when presented.
 */
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubResponseViewConfig: ITaskViewConfig
    {
        public MuriHubItemConfig itemConfig;
        public MuriHubTimingConfig timingConfig;
    }
}
