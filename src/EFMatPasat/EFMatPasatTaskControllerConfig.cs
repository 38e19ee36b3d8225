using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// Gives the PASAT controller its view elements and task config.
    /// </summary>
    public class EFMatPasatTaskControllerConfig : ITaskControllerConfig
    {
        public EFMatPasatTaskControllerViewElements viewElements;
        public EFMatPasatTaskConfig taskConfg;
    }
}
