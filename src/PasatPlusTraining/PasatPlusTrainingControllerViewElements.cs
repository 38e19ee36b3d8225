using TaskPattern;
using UnityEngine;

namespace PasatPlusTraining
{
    /// <summary>
    /// The PASAT Plus training scene's view elements as its panel hands them on; the task's screens are not in
    /// this fragment, so it names none.
    /// </summary>
    public class PasatPlusTrainingControllerViewElements : MonoBehaviour, ITaskViewElements
    {
    }
}
