using TaskPattern;
using UnityEngine;

namespace Mot
{
    /// <summary>
    /// The multiple-object-tracking scene's view elements as its panel hands them on; the task's screens are not in
    /// this fragment, so it names none.
    /// </summary>
    public class MotTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
    }
}
