using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Takes a Corsi phase's trials from its dataset, one per UpdateConfiguration; Item is null once
    /// there is none.
    /// </summary>
    public class EFMatCorsiItemConfigurator : ITaskItemConfigurator
    {
        public EFMatCorsiDataset Dataset { get; private set; }
        public EFMatCorsiDatasetItem Item { get; private set; }
        public int TrialIndex { get; private set; } = -1;

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            Dataset = (config as EFMatCorsiItemConfiguratorConfig)?.dataset;
            return this;
        }

        public void UpdateConfiguration()
        {
            TrialIndex++;
            Item = Dataset?.NextTrial();
        }
    }
}
