/*
 * Adds one TextMeshPro label to the core stimulus view elements.
 */
using UnityEngine;
using TMPro;
using NewMuri.Core;
using NewMuri;

namespace NewDmccSternberg
{
    public class DmccSternbergStimulusItemViewElements : CoreStimulusViewElements
    {
        public TMP_Text label;
    }
}
