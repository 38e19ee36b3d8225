using System;
using BGC.Parameters.View;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// The assessment editor's views of an assessment's task, stimuli, transforms and algorithm,
    /// drawn as editing widgets. The task view edits the assessment's own fields; the stimulus,
    /// transform and algorithm views are not in this fragment.
    /// </summary>
    public class PARTStimulusView : MonoBehaviour
    {
        [SerializeField]
        private WidgetFactory widgetFactory;

        public void VisualizeTask(AssessmentInfo assessment, Transform widgetArea) =>
            widgetFactory.CreatePropertyWidgets(assessment, widgetArea.gameObject);

        public void VisualizeStimulus(StimulusCollection stimuli, int index, Transform widgetArea) =>
            throw new NotSupportedException("PARTStimulusView.VisualizeStimulus");

        public void VisualizeTransforms(StimulusCollection stimuli, Transform widgetArea) =>
            throw new NotSupportedException("PARTStimulusView.VisualizeTransforms");

        public void VisualizeAlgorithm(AssessmentInfo assessment, Transform widgetArea) =>
            throw new NotSupportedException("PARTStimulusView.VisualizeAlgorithm");
    }
}
