using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Ufov
{
    /// <summary>
    /// The stimulus area: fixation cross, the central stimulus in the middle of the circular field,
    /// the peripheral target placed on its spoke, and the mask that follows the stimulus.
    /// </summary>
    public class UfovStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public GameObject fixation;
        public Image centralStimulus;
        public Image target;
        public GameObject mask;
    }
}
