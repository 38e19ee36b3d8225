using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// The responder's config; the builder sets its timing to the block's LanneVoTimingConfig.
    /// </summary>
    public class LanneVoResponderConfig : GeneralTaskResponderConfig
    {
    }
}
