using TaskPattern;

namespace EFMatCongruency
{
    /// <summary>
    /// Gives a congruency controller its view elements and task config.
    /// </summary>
    public class EFMatCongruencyTaskControllerConfig : ITaskControllerConfig
    {
        public EFMatCongruencyTaskControllerViewElements viewElements;
        public EFMatCongruencyTaskConfig taskConfg;
    }
}
