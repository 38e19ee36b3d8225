using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// The responder's config; its timing config (a DmccStroopTimingConfig) gives the answer time
    /// limit, trialTimeoutTime.
    /// </summary>
    public class DmccStroopResponderConfig : GeneralTaskResponderConfig
    {
    }
}
