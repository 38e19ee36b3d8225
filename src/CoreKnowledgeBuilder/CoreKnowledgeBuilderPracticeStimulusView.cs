/*
 * Practice variants of the response and stimulus views; neither adds anything to its base view,
 * and the stimulus view presents exactly as its base does.
 */
using System;
using UnityEngine;
using TaskPattern;
using EFMat;

namespace CoreKnowledgeBuilder {

    public class CoreKnowledgeBuilderPracticeResponseView : CoreKnowledgeBuilderResponseView {
    }

    public class CoreKnowledgeBuilderPracticeStimulusView : CoreKnowledgeBuilderStimulusView, ITaskTrialFeedback {
        public EFMatPracticeFeedbackViewElements practiceFeedbackElements;
        Action<ITaskTrialFeedback> _feedbackDone;

        protected override bool DoPresent() {
            return base.DoPresent();
        }

    }
}
