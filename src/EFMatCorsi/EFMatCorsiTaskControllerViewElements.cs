using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace EFMatCorsi
{
    /// <summary>
    /// The Corsi scene's parts: the board and the stimulus sets.
    /// </summary>
    public class EFMatCorsiTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatCorsiTaskViewElements taskViewElements;
        public List<EFMatCorsiStimulusSet> stimulusSets;
    }
}
