using System.Collections.Generic;
using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// The numbers a PASAT phase hears, one after another (from the start of its list again when
    /// the list runs out): before the first trial the first number, then one per trial; a trial's
    /// answer is the sum of the last two numbers heard. HasTrial is false after the phase's trials.
    /// </summary>
    public class EFMatPasatItemConfigurator : ITaskItemConfigurator
    {
        public List<int> numbers;
        public int trials;

        public int TrialIndex { get; private set; } = -1;
        public bool HasTrial => TrialIndex < trials;
        public int First => Number(0);
        public int Previous => Number(TrialIndex);
        public int Heard => Number(TrialIndex + 1);
        public int Answer => Previous + Heard;

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            return this;
        }

        public void UpdateConfiguration()
        {
            TrialIndex++;
        }

        private int Number(int index) => numbers[index % numbers.Count];
    }
}
