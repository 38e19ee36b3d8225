/*
 * Declares trial feedback data: a set of flags for whether collectible and navigation results
 * exist and were correct, and a Unity component that holds the timing config and the transforms
 * for correct and incorrect feedback.
 */
using TaskPattern;
using UnityEngine;

namespace GoNoGo {
    public class GoNoGoTaskFeedbackProperties : ITaskTrialFeedbackProperties {
        public bool HasCollectibleResult;
        public bool CollectibleCorrect;
        public bool HasNavResult;
        public bool NavCorrect;
        public bool ShouldCollect;
    }

    public class GoNoGoTaskFeedbackViewElements : MonoBehaviour, ITaskViewElements {
        public GoNoGoTaskTimingConfig timingConfig;
        public Transform container;
        public Transform correct;
        public Transform incorrect;
    }
}
