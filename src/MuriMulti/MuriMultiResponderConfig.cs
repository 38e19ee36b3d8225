using TaskPattern;

namespace MuriMulti
{
    /// <summary>
    /// The old MuriMulti responder's config: the task's timing, from which it takes its time-out.
    /// </summary>
    public class MuriMultiResponderConfig : GeneralTaskResponderConfig
    {
    }
}
