using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Builds the Corsi assessment on the "Assessment" dataset, whose lengths the algorithm moves;
    /// no feedback.
    /// </summary>
    public class EFMatCorsiTaskOnlyTaskBuilder : EFMatCorsiPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new EFMatCorsiTask();
        }

        protected override EFMatCorsiDataset UseDataset(EFMatCorsiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("Assessment");
        }
    }
}
