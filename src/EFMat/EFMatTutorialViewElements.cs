using System;
using KAUI;
using TaskPattern;
using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// The scene parts of a scripted tutorial: its container and the keyframe script it plays.
    /// </summary>
    [Serializable]
    public class EFMatTutorialViewElements : ITaskViewElements
    {
        public Transform container;
        public TKeyframeSequence tutorialSequence;
    }
}
