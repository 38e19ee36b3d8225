using UnityEngine;

namespace NewDmccSternberg
{
    /// <summary>
    /// The task's stimulus asset. Sternberg trials are words from the trial file, so the set carries
    /// nothing the trials read.
    /// </summary>
    [CreateAssetMenu(fileName = "DmccSternberg", menuName = "Assessment Assets/NewMuri/Sternberg Stimulus Set", order = 1)]
    public class DmccSternbergStimulusSet : ScriptableObject
    {
    }
}
