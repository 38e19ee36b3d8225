using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Gives the fluency controller its view elements and task config.
    /// </summary>
    public class EFMatFluencyTaskControllerConfig : ITaskControllerConfig
    {
        public EFMatFluencyTaskControllerViewElements viewElements;
        public EFMatFluencyTaskConfig taskConfg;
    }
}
