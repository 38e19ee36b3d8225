using System.Collections.Generic;
using UnityEngine;

namespace EFMatFluency
{
    /// <summary>
    /// A fluency dataset, chosen by key ("QM", "WJ"): its practice items and its assessment items,
    /// in order.
    /// </summary>
    [CreateAssetMenu(fileName = "EFMatFluencyDataset", menuName = "Assessment Assets/EFMat/EFMat Fluency Dataset")]
    public class EFMatFluencyDataset : ScriptableObject
    {
        public string key;
        public List<EFMatFluencyDatasetItem> practiceItems;
        public List<EFMatFluencyDatasetItem> assessmentItems;
    }
}
