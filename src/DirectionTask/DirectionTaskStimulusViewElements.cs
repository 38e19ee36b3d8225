using BGC.Audio;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace DirectionTask
{
    /// <summary>
    /// The direction stimulus's view: the player the sound plays on, its caption (the sound's name,
    /// as the stand-in shows a sound), and the panel that shows the controlled parameters when
    /// testing.
    /// </summary>
    public class DirectionTaskStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public BGCClipPlayer clipPlayer;
        public Text soundText;
        public ParameterPanelViewElements ParameterPanelViewElements;
    }
}
