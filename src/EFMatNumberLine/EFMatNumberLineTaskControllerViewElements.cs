using TaskPattern;
using UnityEngine;

namespace EFMatNumberLine
{
    /// <summary>
    /// The number-line scene's view elements as its panel hands them on; the task's screens are not in
    /// this fragment, so it names none.
    /// </summary>
    public class EFMatNumberLineTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
    }
}
