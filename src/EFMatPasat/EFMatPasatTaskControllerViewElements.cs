using TaskPattern;
using UnityEngine;

namespace EFMatPasat
{
    /// <summary>
    /// The PASAT scene's view elements as its panel hands them on; the task's screens are not in
    /// this fragment, so it names none.
    /// </summary>
    public class EFMatPasatTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
    }
}
