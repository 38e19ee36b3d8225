using TaskPattern;
using UnityEngine;

namespace SOM.MART
{
    /// <summary>
    /// No members; the MART stimulus plays in the game scene.
    /// </summary>
    public class MARTTaskStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
    }
}
