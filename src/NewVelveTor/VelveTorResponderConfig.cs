using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// The responder's settings: its timing config (a VelveTorTimingConfig) gives the answer time.
    /// </summary>
    public class VelveTorResponderConfig : GeneralTaskResponderConfig
    {
    }
}
