using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace Ufov
{
    /// <summary>
    /// View elements accessible to the ufov task controller.
    /// </summary>
    public class UfovTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        /// <summary>
        /// Scene references shared by all UFOV rounds. stimulusSets are looked up by their key.
        /// </summary>
        public Transform container;
        public UfovTaskViewElements taskViewElements;
        public List<UfovStimulusSet> stimulusSets;
        public UfovPracticeFeedbackViewElements practiceFeedbackElements;
    }
}
