using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// A UFOV trial: the stimulus view runs fixation, stimulus and mask, then the responder takes
    /// the answers.
    /// </summary>
    public class UfovTaskTrial : GeneralTaskTrial
    {
    }
}
