using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// Settings of one old cued task switching stage: the twin's (phases, trial file, fixed trial
    /// lists, timing, keyboard, logging meta), with the old folder's data source and dataset, which
    /// the old phase builders set on each phase's copy.
    /// </summary>
    public class DmccCuedTaskSwitchingTaskConfig : NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingTaskConfig
    {
        public new DmccCuedTaskSwitchingDataSource dataSource;
        public new DmccCuedTaskSwitchingDataset dataset;
    }
}
