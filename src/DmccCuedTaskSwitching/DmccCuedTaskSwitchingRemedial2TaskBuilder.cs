namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// Remedial of round 2: the Remedial2 task on the "remedial2" dataset (the "practice2" trials),
    /// introduced by the "remedial" page.
    /// </summary>
    public class DmccCuedTaskSwitchingRemedial2TaskBuilder : DmccCuedTaskSwitchingRemedialTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask() { return new DmccCuedTaskSwitchingRemedial2Task(); }

        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial2");
        }
    }
}
