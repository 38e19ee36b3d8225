namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// Practice of round 3: the Practice3 task on the "practice3" dataset, introduced by the
    /// "practice" page.
    /// </summary>
    public class DmccCuedTaskSwitchingPractice3TaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask() { return new DmccCuedTaskSwitchingPractice3Task(); }

        protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice3");
        }
    }
}
