namespace XRPsys
{
    /// <summary>
    /// The XRPsys base task's config; the stage sets nothing in it.
    /// </summary>
    public class XRPsysBaseTaskConfig
    {
    }
}
