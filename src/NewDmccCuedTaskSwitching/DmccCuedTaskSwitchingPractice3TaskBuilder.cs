namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// Practice of round 3: the practice task on the "practice3" dataset, introduced by the
  /// "practice" page like the first practice.
  /// </summary>
  public class DmccCuedTaskSwitchingPractice3TaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
  {
    protected override TaskPattern.GeneralTask UseTask()
    {
      return new DmccCuedTaskSwitchingPracticeTask();
    }

    protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
    {
      return dataSource.DatasetWithKey("practice3");
    }
  }
}
