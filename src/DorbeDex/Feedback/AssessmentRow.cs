using System;
using UnityEngine;

namespace DorbeDex.Feedback
{
    /// <summary>
    /// A row of the old session feedback screen; its view is not in this fragment.
    /// </summary>
    public class AssessmentRow : MonoBehaviour
    {
        public void Init(string sectionLabelText, string collectedLabelText, string scoreLabelText, string collectedCount, string scoreCount, int[] scoreHistory, int currentSession, int collectedItemVariant, bool isGamified) => throw new NotSupportedException("AssessmentRow is not in this fragment");
    }
}
