using UnityEngine;

namespace NewDmccAxCpt
{
    /// <summary>
    /// The task's stimulus asset. AX-CPT trials are letters and border colours from the trial file,
    /// so the set carries nothing the trials read.
    /// </summary>
    [CreateAssetMenu(fileName = "DmccAxCpt", menuName = "Assessment Assets/NewMuri/AX-CPT Stimulus Set", order = 1)]
    public class DmccAxCptStimulusSet : ScriptableObject
    {
    }
}
