using TaskPattern;
using UnityEngine.UI;

namespace DirectionTask
{
    /// <summary>
    /// The direction scene's view: the stimulus, the direction buttons (tap input), the cue and the
    /// feedback.
    /// </summary>
    public class DirectionTaskControllerViewElements : GeneralTaskControllerViewElements, ITaskViewElements
    {
        public DirectionTaskStimulusViewElements StimulusElements;
        public Button upButton;
        public Button downButton;
        public Button leftButton;
        public Button rightButton;
        public Text cueText;
        public Text feedbackText;
    }
}
