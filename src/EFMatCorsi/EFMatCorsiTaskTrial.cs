using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// A Corsi trial, run by its trial sequence: the demonstration, then the taps.
    /// </summary>
    public class EFMatCorsiTaskTrial : GeneralTaskTrial
    {
    }
}
