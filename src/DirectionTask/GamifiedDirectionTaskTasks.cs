using TaskPattern;

namespace DirectionTask
{
    /// <summary>
    /// The direction tasks as the runner game scene plays them; their builders are not in the
    /// build, as the direction task is not.
    /// </summary>
    public class GamifiedDirectionTaskTasks : GeneralTaskTasks
    {
    }
}
