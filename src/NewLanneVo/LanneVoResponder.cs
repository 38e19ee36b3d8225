using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// The block's responder. The trials run through the LanneVoTrialSequenceController, which
    /// takes the response and its timeout itself, so the responder is configured but not begun.
    /// </summary>
    public class LanneVoResponder : GeneralTaskResponder
    {
    }
}
