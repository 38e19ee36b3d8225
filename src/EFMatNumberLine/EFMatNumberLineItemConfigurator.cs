using System.Collections.Generic;
using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// Takes a number-line phase's targets in order, one per UpdateConfiguration: a tick position
    /// on the line (0-10) and its number in the phase's set (whole numbers 0-10, fractions 0-1 in
    /// lowest terms, decimals 0.0-1.0). HasTrial is false after the last target.
    /// </summary>
    public class EFMatNumberLineItemConfigurator : ITaskItemConfigurator
    {
        public EFMatNumberLineDatasetItem.NumberSetLabel numberSet;
        public List<int> targets;

        public int TrialIndex { get; private set; } = -1;
        public bool HasTrial => TrialIndex < targets.Count;
        public int Target => targets[TrialIndex];

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            return this;
        }

        public void UpdateConfiguration()
        {
            TrialIndex++;
        }

        /// <summary>
        /// The number at a tick of the line, as the set writes it.
        /// </summary>
        public string Label(int tick)
        {
            switch (numberSet)
            {
                case EFMatNumberLineDatasetItem.NumberSetLabel.Fractions:
                    int d = tick == 0 ? 10 : Gcd(tick, 10);
                    return tick == 0 ? "0" : tick == 10 ? "1" : $"{tick / d}/{10 / d}";
                case EFMatNumberLineDatasetItem.NumberSetLabel.Decimals:
                    return (tick / 10.0).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
                default:
                    return tick.ToString();
            }
        }

        private static int Gcd(int a, int b) => b == 0 ? a : Gcd(b, a % b);
    }
}
