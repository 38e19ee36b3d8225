using System;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// The assessment editor's views of an assessment's task, stimuli, transforms and algorithm,
    /// drawn as editing widgets. These views are not in this fragment.
    /// </summary>
    public class PARTStimulusView : MonoBehaviour
    {
        public void VisualizeTask(AssessmentInfo assessment, Transform widgetArea) =>
            throw new NotSupportedException("PARTStimulusView.VisualizeTask");

        public void VisualizeStimulus(StimulusCollection stimuli, int index, Transform widgetArea) =>
            throw new NotSupportedException("PARTStimulusView.VisualizeStimulus");

        public void VisualizeTransforms(StimulusCollection stimuli, Transform widgetArea) =>
            throw new NotSupportedException("PARTStimulusView.VisualizeTransforms");

        public void VisualizeAlgorithm(AssessmentInfo assessment, Transform widgetArea) =>
            throw new NotSupportedException("PARTStimulusView.VisualizeAlgorithm");
    }
}
