using TaskPattern;
using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// The EFMat hub scene's view elements as its panel hands them on; the task's screens are not in
    /// this fragment, so it names none.
    /// </summary>
    public class EFMatHubControllerViewElements : MonoBehaviour, ITaskViewElements
    {
    }
}
