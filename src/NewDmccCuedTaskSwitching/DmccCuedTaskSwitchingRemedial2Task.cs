namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// Remedial run of rounds 2 and 3 (the Remedial2 and Remedial3 builders): the first remedial
    /// run's task.
    /// </summary>
    public class DmccCuedTaskSwitchingRemedial2Task : DmccCuedTaskSwitchingRemedialTask
    {
    }
}
