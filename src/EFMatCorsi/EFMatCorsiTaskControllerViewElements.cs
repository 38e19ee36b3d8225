using System.Collections.Generic;
using EFMat;
using TaskPattern;
using UnityEngine;

namespace EFMatCorsi
{
    /// <summary>
    /// The Corsi scene's parts: the board, the stimulus sets, and the scripted and mock-trial
    /// tutorials' screens (both play the scene's tutorial script).
    /// </summary>
    public class EFMatCorsiTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatCorsiTaskViewElements taskViewElements;
        public List<EFMatCorsiStimulusSet> stimulusSets;
        public EFMatTutorialViewElements tutorialViewElements;
        public MockTrialActivityViewElements mockTrialActivityViewElements;
    }
}
