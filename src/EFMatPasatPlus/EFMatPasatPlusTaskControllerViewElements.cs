using TaskPattern;
using UnityEngine;

namespace EFMatPasatPlus
{
    /// <summary>
    /// The PASAT Plus scene's view elements as its panel hands them on; the task's screens are not in
    /// this fragment, so it names none.
    /// </summary>
    public class EFMatPasatPlusTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
    }
}
