using NewMuri;

namespace NewLanneVo
{
    /// <summary>
    /// The Simon task's screen: the squared task view over the task's own elements and config.
    /// </summary>
    public class LanneVoTaskView : SolvirelTaskView
    {
    }
}
