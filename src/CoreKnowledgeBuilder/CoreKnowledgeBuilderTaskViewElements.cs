using EFMat;
using TaskPattern;
using UnityEngine;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The task screen's own elements: its container, the remedial round's ready splash and the
    /// round screens shown between rounds; the quiz screen its views share.
    /// </summary>
    public class CoreKnowledgeBuilderTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public EFMatRemedialSplashViewElements remedialSplashViewElements;
        public CoreKnowledgeBuilderPreTrialFeedbackViewElements preTrialFeedbackViewElements;
        public CoreKnowledgeBuilderViewElements quizViewElements;
    }
}
