using TaskPattern;
using UnityEngine;

namespace SOM.MART
{
    /// <summary>
    /// Scene references for the MART container and its stimulus and response view elements.
    /// </summary>
    public class MARTTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public MARTTaskStimulusViewElements stimulusViewElements;
        public MARTTaskResponseViewElements responseViewElements;
    }
}
