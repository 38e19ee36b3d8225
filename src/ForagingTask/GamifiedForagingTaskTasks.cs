using TaskPattern;

namespace ForagingTask
{
    /// <summary>
    /// The foraging tasks as the game scene plays them; their builders are not in the build, as
    /// the foraging task is not.
    /// </summary>
    public class GamifiedForagingTaskTasks : GeneralTaskTasks
    {
    }
}
