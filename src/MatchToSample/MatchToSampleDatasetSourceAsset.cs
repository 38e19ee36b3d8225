using System.Collections.Generic;
using UnityEngine;

namespace MatchToSample
{
    /// <summary>
    /// The match-to-sample trials shipped with the scene: the scored trials (each at a level) and
    /// the practice trials, which the practice and tutorial phases use.
    /// </summary>
    [CreateAssetMenu(fileName = "MatchToSampleDatasetSourceAsset", menuName = "Assessment Assets/MatchToSample/Dataset Source Asset", order = 1)]
    public class MatchToSampleDatasetSourceAsset : ScriptableObject
    {
        public List<MatchToSampleDatasetItem> trials = new List<MatchToSampleDatasetItem>();
        public List<MatchToSampleDatasetItem> practiceTrials = new List<MatchToSampleDatasetItem>();
    }
}
