using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// The dataset a Corsi phase's trials come from.
    /// </summary>
    public class EFMatCorsiItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public EFMatCorsiDataset dataset;
    }
}
