/*
 * Scene references for one response button, adding nothing to the base.
 */
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubResponseItemViewElements: GeneralTaskResponseViewElements
    {
    }
}
