using System;
using KAUI;
using TaskPattern;
using UnityEngine;
using TMPro;

namespace EFMat
{
    /// <summary>
    /// The scene parts of a mock-trial tutorial: its container, the keyframe script it plays, the
    /// info view shown first, and the bubble its messages appear in.
    /// </summary>
    [Serializable]
    public class MockTrialActivityViewElements : ITaskViewElements
    {
        public Transform container;
        public TKeyframeSequence sequence;
        public MockTrialInfoViewElements infoViewElements;
        public TMP_Text bubbleLabel;
    }
}
