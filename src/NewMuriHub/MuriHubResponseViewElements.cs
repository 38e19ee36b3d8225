/*
 * Base response view references plus the two answer buttons, A (index 0) and B (index 1).
 */
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubResponseViewElements : CoreResponseViewElements
    {
        public MuriHubResponseItemViewElements itemA;
        public MuriHubResponseItemViewElements itemB;
    }
}
