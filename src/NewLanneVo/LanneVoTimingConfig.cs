using NewMuri;

namespace NewLanneVo
{
    /// <summary>
    /// The Simon trial timing (inter-trial interval and response window, seconds); kept as its own
    /// type because the task, trial and responder configs cast to it.
    /// </summary>
    public class LanneVoTimingConfig : BaseSquaredTimingConfig
    {
    }
}
