using System.Collections.Generic;
using System.Linq;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Builds the fluency practice: the dataset's practice items, at most numTrialsPerPracticeBlock
    /// of them, untimed.
    /// </summary>
    public class EFMatFluencyPracticeTaskBuilder : EFMatFluencyBaseTaskBuilder
    {
        protected override GeneralTask UseTask() => new EFMatFluencyPracticeTask();

        protected override List<EFMatFluencyDatasetItem> UseItems(EFMatFluencyDataset dataset)
        {
            return (dataset?.practiceItems ?? new List<EFMatFluencyDatasetItem>()).Take(_taskConfig.numTrialsPerPracticeBlock).ToList();
        }

        protected override int UseAssessmentTimer() => 0;
    }
}
