using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Gives the Corsi controller its view elements and task config.
    /// </summary>
    public class EFMatCorsiTaskControllerConfig : ITaskControllerConfig
    {
        public EFMatCorsiTaskControllerViewElements viewElements;
        public EFMatCorsiTaskConfig taskConfg;
    }
}
