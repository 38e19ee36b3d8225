using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// Builds the Corsi remedial round on the "Remedial" dataset.
    /// </summary>
    public class EFMatCorsiRemedialTaskBuilder : EFMatCorsiPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new EFMatCorsiRemedialTask();
        }

        protected override EFMatCorsiDataset UseDataset(EFMatCorsiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("Remedial");
        }
    }
}
