using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// The direction tasks as the runner game plays them: the stimulus goes to the game scene over
    /// the task event bus (with the controlled parameters shown when testing), while the answers
    /// are taken on the task scene.
    /// </summary>
    public class GamifiedDirectionTaskTasks : DirectionTaskTasks
    {
        protected override GeneralTaskView CreateStimulusView() => new GamifiedDirectionTaskStimulusAdapter();
    }
}
