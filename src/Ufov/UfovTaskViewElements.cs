using TaskPattern;
using UnityEngine;

namespace Ufov
{
    /// <summary>
    /// The UFOV screen: its container and the stimulus and response areas.
    /// </summary>
    public class UfovTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public UfovStimulusViewElements stimulusViewElements;
        public UfovResponseViewElements responseViewElements;
    }
}
