using System.Linq;
using NewMuri.Core;
using UnityEngine;

namespace NewMuriMulti
{
    /// <summary>
    /// The fixation mark and the stimulus slots; a trial element goes to the slot whose object is
    /// named like its slot (e.g. "left").
    /// </summary>
    public class MuriMultiStimulusViewElements : CoreStimulusViewElements
    {
        public GameObject fixation;
        public MuriMultiStimulusItemViewElements left;
        public MuriMultiStimulusItemViewElements center;
        public MuriMultiStimulusItemViewElements right;

        public MuriMultiStimulusItemViewElements[] Slots => new[] { left, center, right }.Where(slot => slot != null).ToArray();

        /// <summary>
        /// Null when no slot has that name.
        /// </summary>
        public MuriMultiStimulusItemViewElements Slot(string slotName)
        {
            return Slots.FirstOrDefault(slot => slot.name == slotName);
        }
    }
}
