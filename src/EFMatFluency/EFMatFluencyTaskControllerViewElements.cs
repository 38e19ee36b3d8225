using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    /// <summary>
    /// The fluency scene's parts: the task screen (equation, keypad, timer), the scripted
    /// tutorial's screen and script, and the datasets the run may use.
    /// </summary>
    public class EFMatFluencyTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatFluencyTaskViewElements taskViewElements;
        public EFMatFluencyTutorialViewElements tutorialViewElements;
        public List<EFMatFluencyDataset> datasets;
    }
}
