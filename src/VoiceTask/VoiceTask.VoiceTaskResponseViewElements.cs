using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

public static partial class VoiceTask
{
    /// <summary>
    /// The answer buttons (as many as a trial can offer) and the feedback icons.
    /// </summary>
    public class VoiceTaskResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public List<Button> responseButtons;
        public VoiceTaskFeedbackItemImageElement feedback;
    }
}
