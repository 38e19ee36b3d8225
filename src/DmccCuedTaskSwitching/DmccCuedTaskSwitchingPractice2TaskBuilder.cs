namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// Practice of round 2: the Practice2 task on the "practice2" dataset, introduced by the
    /// "practice" page.
    /// </summary>
    public class DmccCuedTaskSwitchingPractice2TaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask() { return new DmccCuedTaskSwitchingPractice2Task(); }

        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice2");
        }
    }
}
