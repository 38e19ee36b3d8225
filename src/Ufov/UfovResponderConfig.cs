using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// The UFOV responder's settings: its timing (UfovTimingConfig) gives the response timeout.
    /// </summary>
    public class UfovResponderConfig : GeneralTaskResponderConfig
    {
    }
}
