namespace GoNoGo
{
    /// <summary>
    /// The controller of the simple reaction-time variant; its rounds are built by GoNoGoTaskTasks
    /// from the SimpleRTTaskParameters and run like the GoNoGo rounds.
    /// </summary>
    public class GoNoGoSimpleRTTaskController : GoNoGoTaskController
    {
    }
}
