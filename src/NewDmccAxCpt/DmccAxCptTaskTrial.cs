using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// One AX-CPT trial, run by the stage's trial sequence controller: the trial ends once the cue
    /// and probe sequences have finished.
    /// </summary>
    public class DmccAxCptTaskTrial : GeneralTaskTrial
    {
    }
}
