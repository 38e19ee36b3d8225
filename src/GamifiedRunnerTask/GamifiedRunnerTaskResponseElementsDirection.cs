using UnityEngine;

namespace GamifiedRunnerTask
{
    /// <summary>
    /// One side's choice on a runner obstacle. Its look is the game scene's art, which is not in
    /// this fragment; it keeps the feedback it was last told to show.
    /// </summary>
    public class GamifiedRunnerTaskResponseElementsDirection : MonoBehaviour
    {
        /// <summary>
        /// Null while no feedback shows, else whether it shows success.
        /// </summary>
        public bool? ShownFeedback { get; private set; }

        public void ResetVisual()
        {
            ShownFeedback = null;
        }

        public void SuccessFeedbackVisual(bool isCorrect, Transform player)
        {
            ShownFeedback = isCorrect;
        }
    }
}
