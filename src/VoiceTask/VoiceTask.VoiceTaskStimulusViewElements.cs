using BGC.Audio;
using TaskPattern;
using UnityEngine;

public static partial class VoiceTask
{
    /// <summary>
    /// The player the voice stimulus plays on.
    /// </summary>
    public class VoiceTaskStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public BGCClipPlayer clipPlayer;
    }
}
