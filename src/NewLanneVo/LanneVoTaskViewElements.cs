using NewMuri;

namespace NewLanneVo
{
    /// <summary>
    /// The Simon task's screen elements, so the scene can name them apart from other squared
    /// tasks.
    /// </summary>
    public class LanneVoTaskViewElements : SquaredTaskViewElements
    {
    }
}
