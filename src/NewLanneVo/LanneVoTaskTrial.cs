using NewMuri;

namespace NewLanneVo
{
    /// <summary>
    /// A Simon trial: a squared trial with the task config's compressed config.
    /// </summary>
    public class LanneVoTaskTrial : SquaredTaskTrial
    {
    }
}
