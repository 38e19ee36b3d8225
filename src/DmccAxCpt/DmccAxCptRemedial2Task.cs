namespace DmccAxCpt
{
    /// <summary>
    /// Remedial phase after the second practice.
    /// </summary>
    public class DmccAxCptRemedial2Task : DmccAxCptRemedialTask
    {
    }
}
