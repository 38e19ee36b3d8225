/*
 * Base responder output plus whether the response window ran out.
 */
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubResponderOutput : GeneralTaskResponderOutput
    {
        public bool timedOut;
    }
}
