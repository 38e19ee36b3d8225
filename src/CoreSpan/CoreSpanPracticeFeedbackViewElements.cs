/*
 * Scene references for practice feedback: a container, correct and incorrect markers, and timing
 * settings.
 */
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
namespace CoreSpan {
    public class CoreSpanPracticeFeedbackViewElements : MonoBehaviour, ITaskViewElements {
        public CoreSpanTimingConfig timingConfig;
        public Transform container;
        public Transform correct;
        public Transform incorrect;
    }
}
