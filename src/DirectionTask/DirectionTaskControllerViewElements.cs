using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// The direction scene's view.
    /// </summary>
    public class DirectionTaskControllerViewElements : GeneralTaskControllerViewElements, ITaskViewElements
    {
        public DirectionTaskStimulusViewElements StimulusElements;
    }
}
