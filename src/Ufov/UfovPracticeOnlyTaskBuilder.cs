/*
 * Builds a practice-only UFOV task. It reuses the whole assessment setup but swaps in the practice
 * task, practice response view and practice dataset. It also gives the stimulus view the practice
 * feedback elements from the controller view elements.
 */
using UnityEngine;


namespace Ufov
{
    /// <summary>
    /// Builds a UFOV practice-only task.
    /// </summary>
    public class UfovPracticeOnlyTaskBuilder : UfovAssessmentTaskBuilder
    {
        protected override TaskPattern.GeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }

        protected override TaskPattern.GeneralTask UseTask()
        {
            return new UfovPracticeTask();
        }

        protected override TaskPattern.GeneralTaskResponseView UseResponseView()
        {
            return new UfovPracticeResponseView();
        }

        protected override UfovDataset UseDataset(UfovDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override TaskPattern.GeneralTaskView UseStimulusView()
        {
            // _viewElements must be a UfovTaskControllerViewElements here, or the property read
            // throws.
            return new UfovPracticeStimulusView()
            {
                practiceFeedbackElements = _viewElements.practiceFeedbackElements
            };
        }
    }
}
