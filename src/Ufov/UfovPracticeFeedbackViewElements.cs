using TaskPattern;
using UnityEngine;

namespace Ufov
{
    /// <summary>
    /// Practice feedback: a correct and an incorrect sign.
    /// </summary>
    public class UfovPracticeFeedbackViewElements : MonoBehaviour, ITaskViewElements
    {
        public GameObject correct;
        public GameObject incorrect;
    }
}
