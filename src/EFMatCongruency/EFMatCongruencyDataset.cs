using System.Collections.Generic;

namespace EFMatCongruency
{
    /// <summary>
    /// A congruency dataset: its trials in order.
    /// </summary>
    public class EFMatCongruencyDataset
    {
        public string key;
        public List<EFMatCongruencyDatasetItem> items = new List<EFMatCongruencyDatasetItem>();
    }
}
