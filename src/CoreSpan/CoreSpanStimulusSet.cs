using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// A named look of the letter–number span stimuli; the stage's stimulus set key picks one.
    /// </summary>
    [CreateAssetMenu(fileName = "CoreSpanStimulusSet", menuName = "Assessment Assets/CoreSpan/Stimulus Set", order = 1)]
    public class CoreSpanStimulusSet : ScriptableObject
    {
        public string key;
    }
}
