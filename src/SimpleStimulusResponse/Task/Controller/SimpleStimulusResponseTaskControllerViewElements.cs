using System.Collections.Generic;
using BGC.Audio;
using UnityEngine.UI;

namespace SimpleStimulusResponse.Task.Controller
{
    /// <summary>
    /// The simple stimulus-response scene's view: the stimulus (its label, or a sound's name while
    /// it plays on the clip player), the response buttons and the feedback.
    /// </summary>
    public class SimpleStimulusResponseTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        public Text stimulusText;
        public BGCClipPlayer clipPlayer;
        public List<Button> responseButtons;
        public Text feedbackText;
    }
}
