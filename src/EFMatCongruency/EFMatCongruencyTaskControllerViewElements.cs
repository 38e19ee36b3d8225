using TaskPattern;
using UnityEngine;

namespace EFMatCongruency
{
    /// <summary>
    /// A congruency scene's parts as its panel hands them to the controller; each task's scene
    /// holds its own subclass.
    /// </summary>
    public class EFMatCongruencyTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatCongruencyTaskViewElements taskViewElements;
    }
}
