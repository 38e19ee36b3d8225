using TaskPattern;
using UnityEngine;

namespace DirectionTask
{
    /// <summary>
    /// The direction stimulus's view, with the panel that shows the controlled parameters when
    /// testing.
    /// </summary>
    public class DirectionTaskStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public ParameterPanelViewElements ParameterPanelViewElements;
    }
}
