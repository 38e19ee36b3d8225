namespace XRPsys
{
    /// <summary>
    /// The XRPsys base scene's view.
    /// </summary>
    public class XRPsysBaseTaskControllerViewElements : GeneralTaskControllerViewElements
    {
    }
}
