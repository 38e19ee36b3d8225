using UnityEngine;

namespace NewBack2
{
    /// <summary>
    /// The task's stimulus asset: the hub's stimulus set (response-type labels, cue outline colors
    /// and probe pictures by the trial file's keys), under the name the Back2 code uses.
    /// </summary>
    [CreateAssetMenu(fileName = "Back2", menuName = "Assessment Assets/NewMuri/Back2 Stimulus Set", order = 1)]
    public class Back2StimulusSet : NewMuriHub.MuriHubStimulusSet
    {
    }
}
