/*
 * Unity component holding the controller's container, the task view elements with their stimulus
 * and response parts, the stimulus sets and the practice feedback elements.
 */
using TaskPattern;
using System.Collections.Generic;
using UnityEngine;

namespace CoreSpan
{
    public class CoreSpanTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public CoreSpanTaskViewElements taskViewElements;
        public List<CoreSpanStimulusSet> stimulusSets;
        public CoreSpanPracticeFeedbackViewElements practiceFeedbackElements;
    }
}
